// Stand-in for NGUI, the UI plug-in: only the members that the scripts call. UICamera.Click is the host's
// part: NGUI sends OnClick to the object that a touch lands on, unless its button is disabled.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween {
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum EnableCondition { DoNotEnable, EnableThenPlay }
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0 }
}

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget { public string text = ""; }
public class UISprite : UIWidget { public string spriteName; public float fillAmount = 1; }
public class UI2DSprite : UIWidget { public Sprite sprite2D; }
public class UIPanel : MonoBehaviour { public float alpha = 1; }
public class UIButton : MonoBehaviour { public bool isEnabled = true; }
public class UISlider : MonoBehaviour { public float value = 1; }

// Counts its plays; the tweens that it would run are art.
public class UIPlayTween : MonoBehaviour {
	public int plays;
	public void Play (bool forward) { plays++; }
}

// A play ends at the next frame, as the stand-in has no clips to run: then it calls onFinished and, after a
// reverse play that asks for it, disables its object.
public class ActiveAnimation : MonoBehaviour {
	public static ActiveAnimation current;
	public string clipName;
	public AnimationOrTween.Direction direction;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	bool playing, disableAfterReverse;

	public static ActiveAnimation Play (Animation anim, AnimationOrTween.Direction playDirection) {
		return Play(anim, null, playDirection, AnimationOrTween.EnableCondition.DoNotEnable, AnimationOrTween.DisableCondition.DoNotDisable);
	}
	public static ActiveAnimation Play (Animation anim, string clipName, AnimationOrTween.Direction playDirection,
	                                    AnimationOrTween.EnableCondition enableBeforePlay, AnimationOrTween.DisableCondition disableCondition) {
		if (enableBeforePlay == AnimationOrTween.EnableCondition.EnableThenPlay)
			anim.gameObject.SetActive(true);
		current = anim.GetComponent<ActiveAnimation>() ?? anim.gameObject.AddComponent<ActiveAnimation>();
		current.clipName = clipName;
		current.direction = playDirection;
		current.onFinished.Clear();
		current.playing = true;
		current.disableAfterReverse = disableCondition == AnimationOrTween.DisableCondition.DisableAfterReverse && playDirection == AnimationOrTween.Direction.Reverse;
		return current;
	}
	void Update () {
		if (!playing)
			return;
		playing = false;
		foreach (EventDelegate finished in onFinished.ToArray())
			finished.callback();
		if (disableAfterReverse)
			gameObject.SetActive(false);
	}
	public override string ToString () { return name + " " + clipName + " " + direction; }
}

public class EventDelegate {
	public delegate void Callback ();
	public Callback callback;
	public static void Add (List<EventDelegate> list, Callback callback) {
		list.Add(new EventDelegate { callback = callback });
	}
}

public static class UICamera {
	public static void Click (GameObject target) {
		UIButton button = target.GetComponent<UIButton>();
		if (target.activeInHierarchy && (button == null || button.isEnabled))
			target.SendMessage("OnClick");
	}
}
