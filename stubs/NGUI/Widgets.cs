// Stand-in for the NGUI UI kit's widgets: each keeps its state and nothing is drawn.
// A slider's change and a button's click notify their listeners as NGUI does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>A listener: a method, by name, of a script.</summary>
[System.Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object argument;
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }
	public EventDelegate(MonoBehaviour target, string methodName, object argument) : this(target, methodName) { this.argument = argument; }
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			if (d.target != null) Engine.Call(d.target, d.methodName, d.argument);
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 20, depth;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	/// <summary>Nothing is measured, so any text fits: it is given back whole.</summary>
	public bool Wrap(string text, out string final) { final = text; return true; }
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public float fillAmount = 1;
}

public class UITexture : UIWidget { public Texture mainTexture; }

public class UIPanel : MonoBehaviour { public float alpha = 1; }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 768;
	/// <summary>Scales the interface so that manualHeight units fill the screen's height, as NGUI's fixed-size root does.</summary>
	void Awake() { transform.localScale = Vector3.one * (2f / manualHeight); }
}

/// <summary>Passes the object's press to a delegate set in code, as NGUI's listener does.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);
	public BoolDelegate onPress;
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	public static UIEventListener Get(GameObject go) { return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>(); }
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
}

public class UISlider : MonoBehaviour
{
	float current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public float value
	{
		get { return current; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == current) return;
			current = v;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIInput : MonoBehaviour
{
	public string value = string.Empty;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100;
	/// <summary>Lays the active children out in a column, in name order as NGUI's sorted grid does.</summary>
	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.name))
			t.localPosition = new Vector3(0, -cellHeight * i++, 0);
	}
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { transform.localPosition = Vector3.zero; }
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }
	public static ControlScheme currentScheme = ControlScheme.Mouse;
	public static GameObject selectedObject;
	public static int currentTouchID = -1;
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.SetParent(parent.transform, false);
		go.layer = parent.layer;
		return go;
	}

	public static void Destroy(Object obj)
	{
		if (obj is GameObject go) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T c = t.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}
}
