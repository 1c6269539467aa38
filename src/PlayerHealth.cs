/*
 * Tracks player health. Start copies hp from CharacterStatus as both current and maximum, and maps
 * def to a percentage damage reduction. TakeDamage applies that reduction, updates the slider,
 * plays hurt effects, and calls GameOver once hp reaches zero or below.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public UISlider hpBar;
	CharacterStatus status;
	UIPlayTween hurt;

	public float maxhp;
	public float hp;
	public float dmg_red;
	public AudioClip[] hurtClip;
	[HideInInspector]
	public bool shielded;

	void Start() {
		hurt = GameObject.Find("hurt").GetComponent<UIPlayTween>();
		status = GetComponent<CharacterStatus>();

		maxhp = status.hp;
		hp = status.hp;

		// Def values 1–15 map to a rising percentage; any other value, including 0, falls through
		// to 95.
		switch(status.def)
		{
		case 1:
			dmg_red = 3;
			break;
		case 2:
			dmg_red = 5;
			break;
		case 3:
			dmg_red = 8;
			break;
		case 4:
			dmg_red = 11;
			break;
		case 5:
			dmg_red = 15;
			break;
		case 6:
			dmg_red = 20;
			break;
		case 7:
			dmg_red = 25;
			break;
		case 8:
			dmg_red = 30;
			break;
		case 9:
			dmg_red = 40;
			break;
		case 10:
			dmg_red = 50;
			break;
		case 11:
			dmg_red = 60;
			break;
		case 12:
			dmg_red = 70;
			break;
		case 13:
			dmg_red = 80;
			break;
		case 14:
			dmg_red = 85;
			break;
		case 15:
			dmg_red = 90;
			break;
		default:
			dmg_red = 95;
			break;
		}
	}
    
    public void TakeDamage(float damage)
    {
		// While shielded, the hit is ignored entirely: no health loss, tween or sound.
		if(shielded)
			return;
		// For example, damage 20 with dmg_red 25 removes 20 − 5 = 15 hp.
		hp -= damage - (damage * (dmg_red/100f));
		hpBar.value = hp / maxhp;
		hurt.Play(true);
		if(hurtClip.Length > 0)
			AudioSource.PlayClipAtPoint(hurtClip[Random.Range(0, hurtClip.Length)], transform.position);
		if(hp <= 0)
			Dead();
    }
    
    void Dead()
    {
		Game_Manager.instance.GameOver();
    }

	// Ends the Knight's shield.
	public void Vulnerable()
	{
		shielded = false;
	}
}
