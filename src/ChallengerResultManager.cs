using UnityEngine;

/// <summary>
/// The result's medals: each has the box's threshold; lit are those the result reaches
/// (this game's result or the saved record).
/// </summary>
public class ChallengerResultManager : MonoBehaviour
{
	public UISprite Bronze;
	public UISprite Silver;
	public UISprite Gold;
	public UILabel BronzeValue;
	public UILabel SilverValue;
	public UILabel GoldValue;

	public void init(PlayBox box, bool lastScore)
	{
		float value = lastScore ? box.score : box.record;
		Show(Bronze, BronzeValue, box.bronze, box.hasBronze(value), box);
		Show(Silver, SilverValue, box.silver, box.hasSilver(value), box);
		Show(Gold, GoldValue, box.gold, box.hasGold(value), box);
	}

	// A medal won is full, the others faded
	void Show(UISprite medal, UILabel label, float threshold, bool won, PlayBox box)
	{
		medal.alpha = won ? 1f : 0.3f;
		label.text = box.formatValue(threshold);
	}
}
