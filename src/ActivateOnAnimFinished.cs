/*
 * Activates a target object and plays its Animation forward or in reverse. After a reverse play,
 * the target can be switched off again once the animation ends.
 */
using UnityEngine;

public class ActivateOnAnimFinished : MonoBehaviour {
	public GameObject target;
	public bool disableAfterReverse;
	public void ActivateAndPlayForward () {
		target.SetActive(true);
		ActiveAnimation.Play(target.GetComponent<Animation>(), AnimationOrTween.Direction.Forward);
	}

	public void ActivateAndPlayReverse () {
		target.SetActive(true);
		ActiveAnimation.Play(target.GetComponent<Animation>(), AnimationOrTween.Direction.Reverse);
		Debug.Log(ActiveAnimation.current.ToString());
		// Hooks the finish event of the animation just started, so ReverseEnd runs only after the
		// reverse playback completes.
		EventDelegate.Add(ActiveAnimation.current.onFinished, ReverseEnd);
	}

	void ReverseEnd()
	{
		if(disableAfterReverse)
			target.SetActive(false);
	}
	
	/// <summary>
	/// Disables this component's own object, not the target.
	/// </summary>
	public void AnimEnd()
	{
		gameObject.SetActive(false);
	}
}
