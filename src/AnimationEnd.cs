/*
 * Destroys this game object whenever OnAnimationEnd is called on it.
 */
using UnityEngine;

public class AnimationEnd : MonoBehaviour {

	public void OnAnimationEnd(){
		Destroy(gameObject);
	}
}
