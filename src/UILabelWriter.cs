using UnityEngine;

/// <summary>
/// Macchina da scrivere su una UILabel: il testo compare un carattere alla volta, in tempo reale
/// (anche a gioco fermo), oppure tutto insieme.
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

	// Scrive il testo: a macchina (typewriter) o subito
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
