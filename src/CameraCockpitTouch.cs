/*
 * Turns touch or mouse drags in the central screen area into pan and zoom targets and eases
 * InputManager.ActiveInputManager's PanAngle and Zoom toward them. It also turns this transform
 * toward the angles given to SetPanAngle and copies the result to the active level's cockpit
 * camera. One finger or the left button pans; a second finger's pinch, or a sideways right-button
 * drag, zooms. A tap without dragging resets both to zero. Until the user drags, horizontal pan
 * follows the aircraft's roll. Input is read only when Master is not remote-controlled.
 */
using System;
using UnityEngine;
using KGFUtils.Settings;

public class CameraCockpitTouch : MonoBehaviour
{

    /// <summary>
    /// Area in screen pixels where a press must start to be tracked.
    /// </summary>
    protected   Rect        rectBoundingBox;
    protected   bool        dragging = false;
    /// <summary>
    /// -1 when no mouse button is held, 0 for left (pan), 1 for right (zoom).
    /// </summary>
    protected   int         mousedown = -1;
    /// <summary>
    /// Finger separation when the pinch began; 0 means not yet captured.
    /// </summary>
    protected   float       initialDistance = 0f;

    /// <summary>
    /// -1 marks a free slot; fingerId1 pans and fingerId2 drives the pinch zoom.
    /// </summary>
    protected   int         fingerId1 = -1, fingerId2 = -1;
    protected   Vector2     firstTouchPosition = Vector2.zero, secondTouchPosition = Vector2.zero;
    /// <summary>
    /// TargetPan and TargetZoom hold committed values in -1..1; the Delta fields hold the live
    /// gesture until release folds them in.
    /// </summary>
    protected   Vector2     TargetPan = Vector2.zero;
    protected   Vector2     TargetPanDelta = Vector2.zero;
    protected   float       TargetZoom = 0f;
    protected   float       TargetZoomDelta = 0f;
    /// <summary>
    /// False until a drag starts; while false, Update keeps horizontal pan following the aircraft's
    /// roll.
    /// </summary>
    private     bool        setted = false;

    /// <summary>
    /// Read only by the rotation step in Update, which multiplies them by 50 to get degrees.
    /// </summary>
    private     float       AngleX = 0.0f;
    private     float       AngleY = 0.0f;

    public void SetPanAngle(Vector2 PanAngle)
    {
        AngleX = PanAngle.x;
        AngleY = PanAngle.y;
    }

    void Start()
    {
        // Only presses starting in the central 60% of the screen count; for 1280x720 that is x 256
        // to 1024 and y 144 to 576.
        rectBoundingBox = new Rect(0.2f * Screen.width, 0.2f * Screen.height, 0.6f * Screen.width, 0.6f * Screen.height);
    }

    /// <summary>
    /// Returns to the untouched state, so pan follows roll again; AngleX, AngleY and the input
    /// manager's values are left unchanged.
    /// </summary>
    public void Reset()
    {
        setted = false;
        TargetZoom = 0f;
        TargetZoomDelta = 0f;
        TargetPan = Vector2.zero;
        TargetPanDelta = Vector2.zero;
        dragging = false;
        mousedown = -1;
        initialDistance = 0f;
        fingerId1 = -1;
        fingerId2 = -1;
    }

    protected virtual void Update()
    {
        if (Master.GameState != eGameState.PLAYING || Master.Paused)
            return;
        // While remote-controlled, only the rotation at the end of Update runs.
        if (!Master.RemoteControlled)
        {
            // Touches are read unless Master.InputKeyboard is set, in which case the mouse is
            // used.
            if (!Master.InputKeyboard)
            {
                foreach (Touch touch in Input.touches)
                {
                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            // A touch that begins outside the area gets no slot and is ignored
                            // until it lifts.
                            if (rectBoundingBox.Contains(touch.position))
                            {
                                // Once the first slot is taken, any new touch fills the second,
                                // replacing an earlier second finger.
                                if (fingerId1 == -1)
                                {
                                    // Positions are stored as fractions of the screen; on-screen
                                    // values of 0..1 pass the clamp unchanged.
                                    firstTouchPosition = new Vector2(Mathf.Clamp(touch.position.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(touch.position.y / (float)Screen.height, -1f, 1f));
                                    fingerId1 = touch.fingerId;
                                }
                                else
                                {
                                    secondTouchPosition = new Vector2(Mathf.Clamp(touch.position.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(touch.position.y / (float)Screen.height, -1f, 1f));
                                    fingerId2 = touch.fingerId;
                                }
                            }
                            break;
                        case TouchPhase.Moved:
                            if (fingerId2 == -1)
                            {
                                if (touch.fingerId == fingerId1)
                                {
                                    // Start minus current, so the view pans against the finger: a
                                    // drag of 0.1 screen widths to the right gives delta.x -0.1
                                    // and TargetPanDelta.x -0.5.
                                    Vector2 delta = firstTouchPosition - new Vector2(Mathf.Clamp(touch.position.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(touch.position.y / (float)Screen.height, -1f, 1f));
                                    // A dead zone of 5% of the screen separates a tap from a drag.
                                    if (!dragging && (delta.magnitude > 0.05f))
                                    {
                                        dragging = true;
                                        setted = true;
                                    }
                                    if (dragging)
                                        TargetPanDelta = delta * 5f;
                                }
                            }
                            else
                            {
                                // With two fingers down only positions are stored; the zoom is
                                // computed after the loop.
                                dragging = true;
                                if (touch.fingerId == fingerId1)
                                    firstTouchPosition = new Vector2(Mathf.Clamp(touch.position.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(touch.position.y / (float)Screen.height, -1f, 1f));
                                else if (touch.fingerId == fingerId2)
                                    secondTouchPosition = new Vector2(Mathf.Clamp(touch.position.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(touch.position.y / (float)Screen.height, -1f, 1f));
                            }
                            break;
                        case TouchPhase.Ended:
                        case TouchPhase.Canceled:
                            if (touch.fingerId == fingerId1)
                            {
                                // A tap clears pan and zoom and hands horizontal pan back to
                                // roll-following.
                                if (!dragging)
                                {
                                    TargetPan = Vector2.zero;
                                    TargetZoom = 0f;
                                    setted = false;
                                }
                                else
                                {
                                    // Folding the delta into the base lets the next drag continue
                                    // from here instead of snapping back.
                                    TargetPan = new Vector2(Mathf.Clamp(TargetPan.x + TargetPanDelta.x, -1f, 1f), Mathf.Clamp(TargetPan.y + TargetPanDelta.y, -1f, 1f));
                                }
                                TargetPanDelta = Vector2.zero;
                                dragging = false;
                                fingerId1 = -1;
                            }
                            if (touch.fingerId == fingerId2)
                            {
                                // Lifting the second finger keeps the pinch result as the new base
                                // zoom.
                                TargetZoom = Mathf.Clamp(TargetZoom + TargetZoomDelta, -1f, 1f);
                                initialDistance = 0f;
                                TargetZoomDelta = 0f;
                                secondTouchPosition = Vector2.zero;
                                fingerId2 = -1;
                            }
                            break;
                    }
                }

                if (fingerId2 > -1)
                {
                    // Captured on the first frame both fingers are known and cleared when the
                    // second finger lifts.
                    if (initialDistance == 0f)
                        initialDistance = Vector2.Distance(firstTouchPosition, secondTouchPosition);
                    // Pinching together gives positive zoom: from 0.4 apart to 0.3 apart, the
                    // delta is (0.4 - 0.3) * 5 = 0.5.
                    TargetZoomDelta = (initialDistance - Vector2.Distance(firstTouchPosition, secondTouchPosition)) * 5f;
                }
            }
            else
            {
                if (mousedown == -1)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // The early return skips the rest of Update for this frame, including the
                        // rotation.
                        if (!rectBoundingBox.Contains(Input.mousePosition))
                            return;
                        mousedown = 0;
                        firstTouchPosition = new Vector2(Mathf.Clamp(Input.mousePosition.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(Input.mousePosition.y / (float)Screen.height, -1f, 1f));
                    }
                    // If both buttons go down in the same frame, the right button takes the press.
                    if (Input.GetMouseButtonDown(1))
                    {
                        if (!rectBoundingBox.Contains(Input.mousePosition))
                            return;
                        mousedown = 1;
                        firstTouchPosition = new Vector2(Mathf.Clamp(Input.mousePosition.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(Input.mousePosition.y / (float)Screen.height, -1f, 1f));
                    }
                }
                else
                {
                    // A release of either button ends the gesture, whichever button started it.
                    if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
                    {
                        if (!dragging)
                        {
                            TargetPan = Vector2.zero;
                            TargetZoom = 0f;
                            setted = false;
                        }
                        else
                        {
                            TargetPan = new Vector2(Mathf.Clamp(TargetPan.x + TargetPanDelta.x, -1f, 1f), Mathf.Clamp(TargetPan.y + TargetPanDelta.y, -1f, 1f));
                            TargetZoom = Mathf.Clamp(TargetZoom + TargetZoomDelta, -1f, 1f);
                        }
                        TargetPanDelta = Vector2.zero;
                        TargetZoomDelta = 0f;
                        mousedown = -1;
                        dragging = false;
                        return;
                    }
                    else
                    {
                        Vector2 delta = firstTouchPosition - new Vector2(Mathf.Clamp(Input.mousePosition.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(Input.mousePosition.y / (float)Screen.height, -1f, 1f));
                        if (!dragging && (delta.magnitude > 0.05f))
                        {
                            dragging = true;
                            setted = true;
                        }
                        if (dragging)
                        {
                            if (mousedown == 0)
                                TargetPanDelta = delta * 5f;
                            // Zooms on horizontal movement only; dragging left gives a positive
                            // zoom delta.
                            if (mousedown == 1)
                                TargetZoomDelta = delta.x * 5f;
                        }
                    }
                }
            }
            if (!setted)
            {
                // A roll of 30 degrees gives sin(30°) * 0.2 = 0.1, and 330 degrees gives -0.1, so
                // wrapped angles keep their sign.
                TargetPan = new Vector2(Mathf.Sin(Level.ActiveLevel.ActiveAircraft.transform.eulerAngles.z * UnityEngine.Mathf.Deg2Rad) * 0.2f, 0f);
            }
            // Each frame covers Time.deltaTime * 5 of the remaining distance, about 0.08 at 60
            // fps; Lerp caps the factor at 1 on long frames.
            InputManager.ActiveInputManager.PanAngle = Vector2.Lerp(InputManager.ActiveInputManager.PanAngle, new Vector2(Mathf.Clamp(TargetPan.x + TargetPanDelta.x, -1f, 1f), Mathf.Clamp(TargetPan.y + TargetPanDelta.y, -1f, 1f)), Time.deltaTime * 5f);
            InputManager.ActiveInputManager.Zoom = Mathf.Lerp(InputManager.ActiveInputManager.Zoom, Mathf.Clamp(TargetZoom + TargetZoomDelta, -1f, 1f), Time.deltaTime * 5f);
        }

        // SetPanAngle's values become degrees through the factor 50, with an 8 degree pitch
        // offset: AngleX of 1 yaws to -50. LerpAngle takes the short way across 360.
        this.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(this.transform.localEulerAngles.x, AngleY * 50 + 8, Time.deltaTime * 5f),
                                                      Mathf.LerpAngle(this.transform.localEulerAngles.y, -AngleX * 50, Time.deltaTime * 5f),
                                                      0f);
        // Copies the smoothed rotation so the cockpit camera matches this transform.
        Level.ActiveLevel.CockpitCamera.transform.localEulerAngles = this.transform.localEulerAngles;
    }

}
