/*
 * Builds message records that hold text, timing, urgency, an expression sprite name and an
 * evidence verb and target. Create stores the text as given, while CreateLocalized first looks it
 * up through Localization.Get. The shorter CreateLocalized overloads forward to the full one with
 * Normal1, Normal urgency and no hide at end. The duration comes from the text length unless the
 * caller passes something other than -1.
 */
using UnityEngine;

public class TextMessageEntity {

    public static string DefaultExpression = "co_normal1";

    public float delay = 0f;
    public MessageUrgency urgency = MessageUrgency.Normal;

    public string text = string.Empty;
    public float duration = 6f;
    public string expression = string.Empty;
    public bool hideAtEnd = true;

    public string evidenceVerb = string.Empty;
    public string evidenceTargetName = string.Empty;

    public enum MessageUrgency {
        Normal,
        Moderate,
        Priority
    }

    public enum Expression {
        Normal1,
        Normal2,
        Warn1,
        Warn2,
        Relax,
        Nervous
    }

    public static string getSpriteNameFromExpression(Expression expression) {
        // The enum's integer value indexes this array, so its order must match Expression; the
        // seventh entry has no enum member.
        string[] expressions = new string[] {"co_normal1", "co_normal2", "co_warn1", "co_warn2", "co_relax", "co_nervous", "empty"};

        return expressions[(int)expression];
    }

    static public TextMessageEntity Create(string _text, Expression _expression = Expression.Normal1,	MessageUrgency _urgency = MessageUrgency.Normal, float _delay = 1f, float _duration = -1, bool _hideAtEnd = false,
		string _targetEvidenceControl = null, string _evidenceVerb = "") {

        TextMessageEntity tme = new TextMessageEntity();

        // A null or empty text becomes an empty string with the default 6-second duration.
        if (string.IsNullOrEmpty(_text)) {
            tme.text = string.Empty;
            tme.duration = 6f;
        } else {
            tme.text = _text;
            // Integer division: a 45-character text gives 3 + 45/20 = 3 + 2 = 5 seconds.
            tme.duration = 3 + tme.text.Length / 20;
        }

		// -1 means keep the length-based duration; any other value, including 0, replaces it.
		if (_duration != -1f) {
			tme.duration = _duration;
		}

        tme.delay = _delay;

        tme.urgency = _urgency;

        tme.expression = getSpriteNameFromExpression(_expression);

		tme.hideAtEnd = _hideAtEnd;

		tme.evidenceVerb = _evidenceVerb;
		tme.evidenceTargetName = _targetEvidenceControl;

		return tme;
		
	}

    static public TextMessageEntity CreateLocalized(string _text, float _delay, float _duration) {
        return CreateLocalized(_text, Expression.Normal1, MessageUrgency.Normal, _delay, _duration, false, null, string.Empty);
    }

    static public TextMessageEntity CreateLocalized(string _text, Expression _expression = Expression.Normal1, MessageUrgency _urgency = MessageUrgency.Normal, float _delay = 1f, float _duration = -1, bool _hideAtEnd = false,
        string _targetEvidenceControl = null, string _evidenceVerb = "") {

        TextMessageEntity tme = new TextMessageEntity();

        if (string.IsNullOrEmpty(_text)) {
            tme.text = string.Empty;
            tme.duration = 6f;
        } else {
            // The duration below is based on the localized text's length, not the key's.
            tme.text = Localization.Get(_text);
            tme.duration = 3 + tme.text.Length / 20;
        }

        if (_duration != -1f) {
            tme.duration = _duration;
        }

        tme.delay = _delay;

        tme.urgency = _urgency;

        tme.expression = getSpriteNameFromExpression(_expression);

        tme.hideAtEnd = _hideAtEnd;

        tme.evidenceVerb = _evidenceVerb;
        tme.evidenceTargetName = _targetEvidenceControl;

        return tme;

    }

    static public TextMessageEntity CreateLocalized(string _text, float _delay, float _duration, string _targetEvidenceControl, string _evidenceVerb) {
        return CreateLocalized(_text, Expression.Normal1, MessageUrgency.Normal, _delay, _duration, false, _targetEvidenceControl, _evidenceVerb);
    }

    static public TextMessageEntity CreateLocalized(string _text, string _targetEvidenceControl, string _evidenceVerb) {
        // Passes a delay of 0 and a fixed 6-second duration, so the length-based default never
        // applies through this overload.
        return CreateLocalized(_text, Expression.Normal1, MessageUrgency.Normal, 0, 6f, false, _targetEvidenceControl, _evidenceVerb);
    }
}
