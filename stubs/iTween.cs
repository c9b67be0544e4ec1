// Stand-in for iTween: Hash and MoveTo with the two ease curves the HUD uses. A tween is a component
// on the object it moves, so the player loop runs it; a new MoveTo replaces the running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInOutQuad,
		easeInOutBounce
	}

	Hashtable args;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash(params object[] pairs)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2)
			hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	/// <summary>position, time, islocal, easetype, oncomplete and oncompletetarget are read.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.args = args;
		tween.elapsed = 0f;
		tween.from = IsLocal(args) ? target.transform.localPosition : target.transform.position;
	}

	static bool IsLocal(Hashtable args) { return args["islocal"] is bool local && local; }

	void Update()
	{
		if (args == null)
			return;
		elapsed += Time.deltaTime;
		float time = (float)args["time"];
		float t = time > 0f ? Mathf.Clamp(elapsed / time, 0f, 1f) : 1f;
		Vector3 at = from + ((Vector3)args["position"] - from) * Ease((EaseType)args["easetype"], t);
		if (IsLocal(args))
			transform.localPosition = at;
		else
			transform.position = at;
		if (t < 1f)
			return;
		Hashtable done = args;
		args = null;
		if (done["oncomplete"] is string message)
			((done["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}

	static float Ease(EaseType type, float t)
	{
		if (type == EaseType.easeInOutQuad)
			return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
		return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) / 2f : (1f + BounceOut(2f * t - 1f)) / 2f;
	}

	static float BounceOut(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d)
			return n * t * t;
		if (t < 2f / d)
			return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d)
			return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}
}
