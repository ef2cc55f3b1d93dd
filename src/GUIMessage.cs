/*
 * Shows a typewriter-style timed message with an optional background and countdown bar.
 * DisplayMessage resets the timers, hides the background and bar, clears the label, activates the
 * object and stores the text. Update then advances its own clock and reveals the text at
 * CharsPerSecond once the delay has passed. While characters remain it plays a typing sound,
 * stopping it when paused, and it deactivates itself once the clock reaches duration.
 */
using UnityEngine;

public class GUIMessage : MonoBehaviour {
	public UILabel Label;
	public UISprite Background;
	public UISprite Bar;

	private string messageText;
	private float timeElapsed;
	private float delay;
	private float duration;
	private float lastTime;

	public float CharsPerSecond = 40f;

	private void Update() {
		// Real time is used so the clock runs whatever Time.timeScale is; DisplayMessage sets
		// lastTime so the first step doesn't add the whole time since startup.
		float deltaTime = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;

		timeElapsed += deltaTime;

		if (timeElapsed >= delay) {
			if (timeElapsed < duration) {
				if (Background != null) {
					Background.enabled = true;
				}
				if (Bar != null) {
					Bar.enabled = true;
					if (duration < 2000f) { // 2000f Is the always-on option
						// With delay 0, duration 4 and one second gone, the width is floor(380 *
						// 0.75) = 285, reaching 0 at the end.
						Bar.width = Mathf.FloorToInt(380 * (1f - ((timeElapsed-delay) / (duration-delay))));
					}
				}
				int Chars = messageText.Length;

				// Half a second after the delay at 40 characters per second shows 20 characters.
				if (Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond) < Chars) {
					Chars = Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond);

					if (!Master.Paused) {
						if (!transform.GetComponent<AudioSource>().isPlaying) {
							transform.GetComponent<AudioSource>().Play();
						}
					} else {
						if (transform.GetComponent<AudioSource>().isPlaying) {
							transform.GetComponent<AudioSource>().Stop();
						}
					}
				} else {
					if (transform.GetComponent<AudioSource>().isPlaying) {
						transform.GetComponent<AudioSource>().Stop();
					}
				}

				// At zero characters the label stays as DisplayMessage cleared it.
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
		// duration is an end point on the same clock as timeElapsed; zero or less selects 2000.
		this.duration = (duration > 0f) ? duration : 2000f;
		Label.text = string.Empty;

		if (Background != null) {
			Background.enabled = false;
		}
		if (Bar != null) {
			Bar.enabled = false;
			Bar.width = 500;
		}

		gameObject.SetActive(true);

		this.messageText = messageText;
	}

	public void DisplayMessage(string messageText, float duration, float delay) {
		this.lastTime = Time.realtimeSinceStartup;
		this.timeElapsed = 0f;
		this.delay = delay;
		// Adding the delay keeps the visible time equal to duration, so duration 3 with delay 2
		// ends at 5.
		this.duration = (duration > 0f) ? (duration + delay) : 2000f;
		Label.text = string.Empty;

		if (Background != null) {
			Background.enabled = false;
		}
		if (Bar != null) {
			Bar.enabled = false;
			Bar.width = 500;
		}

		gameObject.SetActive(true);

		this.messageText = messageText;
	}

	public void Stop() {
		Label.text = string.Empty;
		gameObject.SetActive(false);
	}

	public bool isShowing() {
		// False while waiting out the delay, even though the object is already active.
		return gameObject.activeSelf && timeElapsed >= delay;
	}

	public bool isProcessingAMessage() {
		return gameObject.activeSelf;
	}
}
