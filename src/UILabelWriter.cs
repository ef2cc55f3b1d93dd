using UnityEngine;

/// <summary>
/// A typewriter on a UILabel: the text appears one character at a time, in real time
/// (even with the game paused), or all at once.
/// </summary>
public class UILabelWriter : MonoBehaviour
{
	public float CharsPerSecond = 40f;
	UILabel label;
	string text = string.Empty;
	float elapsed;
	float lastTime;

	void Awake()
	{
		label = GetComponent<UILabel>();
	}

	// Writes the text: typed out (typewriter) or at once
	public void setText(string text, bool typewriter)
	{
		if (label == null) {
			label = GetComponent<UILabel>();
		}
		this.text = text ?? string.Empty;
		elapsed = 0;
		lastTime = Time.realtimeSinceStartup;
		label.text = typewriter ? string.Empty : this.text;
		enabled = typewriter;
	}

	void Update()
	{
		elapsed += Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
		int chars = Mathf.Min(text.Length, Mathf.FloorToInt(elapsed * CharsPerSecond));
		label.text = text.Substring(0, chars);
		if (chars == text.Length) {
			enabled = false;
		}
	}
}
