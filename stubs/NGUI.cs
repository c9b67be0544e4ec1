// Stand-in for the NGUI parts the HUD uses: NGUITools.SetActive, UILabel and the HUDText add-on.
// Nothing is drawn: the host reads what is active, the labels' texts and the messages on screen.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Sets the object and all its children active or not.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		go.active = state;
		foreach (Transform child in go.transform.children.ToArray())
			SetActive(child.gameObject, state);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public Color color;
		public float until;
	}

	// Each message stays for its stay duration, then fades out over this many seconds.
	const float fadeDuration = 1f;

	public readonly List<Entry> entries = new List<Entry>();

	public void Add(object text, Color color, float stayDuration)
	{
		entries.Add(new Entry { text = text.ToString(), color = color, until = Time.time + stayDuration + fadeDuration });
	}

	void Update()
	{
		entries.RemoveAll(e => e.until <= Time.time);
	}
}
