/*
 * Pairs two models with one upgrade id, editable inside inspector lists.
 */
using UnityEngine;

[System.Serializable]
public class ModelsAndTypes
{

	public GameObject Model1;
	public GameObject Model2;
	public UpgradesEnums.UpgradeIds Type;
}
