/*
 * Fifteen brand values; the first listed is the default zero value.
 */
using UnityEngine;

public enum Brand
{
	MASH,
	SolviTia,
	Zappy,
	Vair,
	Lornetec,
	Tortavik,
	ZalteNex,
	SelleNex,
	WeldaRo,
	VallaVo,
	BrasaLix,
	DorlaTor,
	PelvoVik,
	Zensaria,
	CalbeTra
}
