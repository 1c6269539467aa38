using UnityEngine;

/// <summary>
/// A hero's levels. Stats run from 1 to their max, ss (the skill level) from 1 to 5; cooldown and
/// duration are read at ss-1.
/// </summary>
public class CharacterStatus : MonoBehaviour {
	public int hp;
	public int def;
	public int spd;
	public int max_HP;
	public int max_DEF;
	public int max_SPD;
	public int ss = 1;
	public float[] cooldown;
	public float[] duration;
	public string skill_name;
	public string desc;

	public void Unselected () {
		GetComponent<Animator>().SetBool("selected", false);
	}
}
