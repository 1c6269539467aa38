/*
 * On start, looks up the Manager object, the selected character's PlayerMovement and the virtual
 * control button registered as "jmp".
 */
using UnityEngine;

public class JumpButton : MonoBehaviour {

	Manager manager;
	PlayerMovement player;
	VCButtonBase jumpBtn;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find("Manager").GetComponent<Manager>();
		player = manager.selected.GetComponent<PlayerMovement>();
		jumpBtn = VCButtonBase.GetInstance("jmp");
	}
}
