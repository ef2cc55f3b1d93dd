/*
 * Reveals text with the same typewriter timing as GUIMessage, but with no background, bar or pause
 * check. The typing sound plays whenever characters are still hidden, and the object deactivates
 * itself once its clock passes duration.
 */
using UnityEngine;

public class GUIMessageIntro : MonoBehaviour {
	public UILabel Label;

	private string messageText;
	private float timeElapsed;
	private float delay;
	private float duration;
	private float lastTime;

	public float CharsPerSecond = 40f;

	private void Update() {
		// Real time keeps the reveal moving whatever Time.timeScale is.
		float deltaTime = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;

		timeElapsed += deltaTime;

		if (timeElapsed >= delay) {
			if (timeElapsed < duration) {
				int Chars = messageText.Length;

				// Once the count reaches the text length the whole text stays shown and the sound
				// stops until duration ends.
				if (Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond) < Chars) {
					Chars = Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond);

					if (!transform.GetComponent<AudioSource>().isPlaying) {
						transform.GetComponent<AudioSource>().Play();
					}
				} else {
					if (transform.GetComponent<AudioSource>().isPlaying) {
						transform.GetComponent<AudioSource>().Stop();
					}
				}

				if (Chars > 0) {
					Label.text = messageText.Substring(0, Chars);
				}
			} else {
				Label.text = string.Empty;
				gameObject.SetActive(false);
			}
		}
	}

	private void Start() {
		Label.Wrap(messageText, out messageText);
	}

	public void DisplayMessage(string messageText, float duration) {
		this.lastTime = Time.realtimeSinceStartup;
		this.timeElapsed = 0f;
		this.delay = 0f;
		this.messageText = messageText;
		// Zero or less selects 2000, which in practice keeps the text up.
		this.duration = (duration > 0f) ? duration : 2000f;

		Label.text = string.Empty;

		gameObject.SetActive(true);

		this.messageText = messageText;
	}

	public void DisplayMessage(string messageText, float duration, float delay) {
		this.lastTime = Time.realtimeSinceStartup;
		this.timeElapsed = 0f;
		this.delay = delay;
		this.messageText = messageText;
		// The end point includes the delay, so the text stays visible for the full duration after
		// waiting.
		this.duration = (duration > 0f) ? (duration+delay) : 2000f;

		Label.text = string.Empty;

		gameObject.SetActive(true);
		
		this.messageText = messageText;
	}

	public void Stop() {
		Label.text = string.Empty;
		gameObject.SetActive(false);
	}
}
