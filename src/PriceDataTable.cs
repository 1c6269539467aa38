/*
 * Holds one price per upgrade level; InfoPanel reads the entry at the current level minus one.
 */
using UnityEngine;

public class PriceDataTable : MonoBehaviour {
    public int[] price;
}
