/*
 * Holds arrays of power-up identifiers, names, effects, stat targets and amounts, all set in the
 * inspector.
 */
using UnityEngine;

public class PowerUpDataTable : MonoBehaviour {
	public string[] identifier;
	public string[] name;
	public string[] effect;
	public stat_add[] status_add;
	public int[] amount;
}
