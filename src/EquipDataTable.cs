/*
 * Holds an inspector-editable array of equipment entries with name, sprite, stats and price.
 */
using UnityEngine;

public class EquipDataTable : MonoBehaviour {

	[System.Serializable]
	public struct Equip{
		public string name;
		public Sprite sprite;
		public int hp,def,spd;
		public int price;

	}

	public Equip[] equip;

}
