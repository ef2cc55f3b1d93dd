using UnityEngine;

// The score label: shows the total and, for a moment, the points just scored
public class GUI_Score_Label : MonoBehaviour {
	public float AddedShowTime = 2f;
	UILabel label;
	int score;
	int added;
	float addedTimeLeft;

	void Awake() {
		label = GetComponentInChildren<UILabel>();
	}

	public void AddedScore(int Score) {
		score += Score;
		added += Score;
		addedTimeLeft = AddedShowTime;
		Refresh();
	}

	void Update() {
		if (addedTimeLeft > 0) {
			addedTimeLeft -= Time.deltaTime;
			if (addedTimeLeft <= 0) {
				added = 0;
				Refresh();
			}
		}
	}

	void Refresh() {
		if (label != null)
			label.text = added != 0 ? string.Format("{0} (+{1})", score, added) : score.ToString();
	}
}
