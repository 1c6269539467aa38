// Stand-ins for three plug-ins, with only the members that the scripts call: iTween (ShakePosition), the
// virtual controls (an on-screen button or d-pad, found by the name of its object, held state set by the
// host) and the AdMob banner (an ad service: it only records whether it shows).
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 origin, amount;
	float time;

	// The object shakes within amount for time, then is back where it was.
	public static void ShakePosition (GameObject target, Vector3 amount, float time) {
		iTween shake = target.AddComponent<iTween>();
		shake.origin = target.transform.position;
		shake.amount = amount;
		shake.time = time;
	}
	void Update () {
		time -= Time.deltaTime;
		transform.position = origin;
		if (time > 0)
			transform.position += new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
		else
			Destroy(this);
	}
}

public class VCButtonBase : MonoBehaviour {
	public bool Pressed;
	public static VCButtonBase GetInstance (string vcName) { return FindObjectsOfType<VCButtonBase>().FirstOrDefault(b => b.name == vcName); }
}

public class VCDPadBase : MonoBehaviour {
	public bool Left, Right;
	public static VCDPadBase GetInstance (string vcName) { return FindObjectsOfType<VCDPadBase>().FirstOrDefault(d => d.name == vcName); }
}

public class AdMobBanner : MonoBehaviour {
	public bool showing;
	public void ShowBanner () { showing = true; }
	public void HideBanner () { showing = false; }
}
