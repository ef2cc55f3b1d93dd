/*
 * Turns a UI slider into a throttle target. The slider stores its rounded value in Potenza, and
 * Update eases InputManager's Potenza toward it. Throttle keys nudge the slider, and when it is
 * untouched it settles back to 0.7 from above, or from below during COMBAT_ENTER. OnPress and
 * OnDrag separately track one touch as a clamped 2D position.
 */
using UnityEngine;

public class GUI_ThrottleSlider_NGUI : MonoBehaviour
{
    public float Potenza;
    private UISlider slider;
    private SingleControlManager_Slider singleControlManager_Slider;

    public Vector2 position;
    public float radius = 0.05f;
    
    /// <summary>
    /// int.MaxValue means no touch is claimed.
    /// </summary>
    int currentTouchID = int.MaxValue;
    
    void Awake()
    {
        slider = GetComponent<UISlider>();
        singleControlManager_Slider = GetComponent<SingleControlManager_Slider>();
    }

    void Start()
    {
		setByCurrentState ();
    }
  
	public void setByCurrentState()
	{
		Potenza = InputManager.ActiveInputManager.Potenza;
		slider.value = Potenza;
	}

    public void OnSliderChange()
    {
        // Rounds to three decimals, e.g. 0.12345 becomes 0.123.
        Potenza = Mathf.Round(slider.value * 1000.0f) / 1000.0f;
    }

    void Update()
    {
        if (Master.Paused || Master.RemoteControlled)
            return;

        if (InputManager.ActiveInputManager.Potenza != Potenza)
        {
            // Snapping within 0.01 ends the lerp, which would otherwise only approach the target.
            if (Mathf.Abs(InputManager.ActiveInputManager.Potenza - Potenza) < 0.01f)
            {
                InputManager.ActiveInputManager.Potenza = Potenza;
            }
            else
            {
                // At deltaTime 0.02 the factor is 0.04, so going from 0.5 to 1.0 moves 0.02 that
                // frame.
                InputManager.ActiveInputManager.Potenza = Mathf.Lerp(InputManager.ActiveInputManager.Potenza, Potenza, Time.deltaTime * 2.0f);
            }
        }

		if (Input.GetKey(InputKeys.KeyThrottleUp))
        {
            // Moves 0.02 per frame while held, clamped to the 0 to 1 range.
            slider.value = Mathf.Min(slider.value + 0.02f, 1.0f);
        }
		else if (Input.GetKey(InputKeys.KeyThrottleDown))
        {
            slider.value = Mathf.Max(slider.value - 0.02f, 0.0f);
        }
        else
        {
            if (slider.value > 0.7f && !singleControlManager_Slider.isCurrentlyPressed)
            {
                slider.value = Mathf.Lerp(slider.value, 0.7f, Time.deltaTime * 5.0f);
            }

            if (InputManager.ActiveInputManager.StatoAereo == eStatoAereo.COMBAT_ENTER)
            {
                if (slider.value < 0.7f && !singleControlManager_Slider.isCurrentlyPressed)
                {
                    slider.value = Mathf.Lerp(slider.value, 0.7f, Time.deltaTime * 5.0f);
                }
            }
        }
    }

    public void OnPress(bool val)
    {
        if (val)
        {
            if (currentTouchID == int.MaxValue)
            {
                Debug.Log(currentTouchID);

                position = Vector2.zero;
                currentTouchID = UICamera.currentTouchID;
            }
        }
        else
        {
            ResetJoystick();
        }
    }

    public void OnDrag(Vector2 delta)
    {
        if (currentTouchID == UICamera.currentTouchID)
        {
            // Delta is taken as a screen fraction over radius: on a 1000-pixel-wide screen with
            // radius 0.05, a 50-pixel drag moves x by 1.
            position += new Vector2(delta.x / Screen.width / radius, delta.y / Screen.height / radius);
            position = new Vector2(Mathf.Clamp(position.x, -1, 1), Mathf.Clamp(position.y, -1, 1));
        }
    }

    void ResetJoystick()
    {
        currentTouchID = int.MaxValue;
    }    
}
