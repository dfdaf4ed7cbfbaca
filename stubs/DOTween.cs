// Stand-in for the DOTween asset: the scripts only name its namespaces, and call nothing of it.
namespace DG.Tweening
{
}

namespace DG.Tweening.Core
{
}

namespace DG.Tweening.Plugins.Options
{
}
