/*
 * On each left click, checks for a collider in the "Player" layer under the cursor. If one is
 * found, the previous selection is told it was unselected, the hit object becomes the Manager's
 * selection, and the Manager is asked to show its info.
 */
using UnityEngine;

public class HeroClick : MonoBehaviour {
	Manager manager;
	void Start()
	{
		manager = GetComponent<Manager>();
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) { //if left button pressed...
			Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The z value is dropped because OverlapPoint tests a 2D point in world space.
			Vector2 v2 = new Vector2(v3.x, v3.y);
			
			if (Physics2D.OverlapPoint(v2, 1 << LayerMask.NameToLayer("Player"))) {
				
				if (manager.selected != null) {
					manager.selected.GetComponent<CharacterStatus>().Unselected();
				}
							
				GameObject go = Physics2D.OverlapPoint(v2, 1 << LayerMask.NameToLayer("Player")).gameObject;
				manager.selected = go;
				
				manager.ShowInfo();
			}
		}
	}
}
