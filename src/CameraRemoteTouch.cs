/*
 * Reads touch or mouse gestures in an upper-right screen area and eases
 * InputManager.ActiveInputManager's PanAngle and Zoom toward the resulting targets on playing,
 * unpaused frames. One finger or the left button pans; a second finger's pinch, or a sideways
 * right-button drag, zooms. A tap without dragging resets both to zero. The smoothed values are
 * kept in this object's own fields and pushed to the input manager at the end of Update, so Reset
 * clears them as well.
 */
using System;
using UnityEngine;

public class CameraRemoteTouch : MonoBehaviour
{

    protected   Rect        rectBoundingBox;
    protected   bool        dragging = false;
    /// <summary>
    /// -1 when no mouse button is held, 0 for left (pan), 1 for right (zoom).
    /// </summary>
    protected   int         mousedown = -1;
    protected   float       initialDistance = 0f;

    /// <summary>
    /// -1 marks a free slot; the first finger pans and the second drives the pinch zoom.
    /// </summary>
    protected   int         fingerId1 = -1, fingerId2 = -1;
    protected   Vector2     firstTouchPosition = Vector2.zero, secondTouchPosition = Vector2.zero;
    /// <summary>
    /// Committed pan and zoom in -1..1; the Delta fields hold the gesture in progress until release
    /// folds them in.
    /// </summary>
    protected   Vector2     TargetPan = Vector2.zero;
    protected   Vector2     TargetPanDelta = Vector2.zero;
    protected   float       TargetZoom = 0f;
    protected   float       TargetZoomDelta = 0f;
    /// <summary>
    /// Smoothed outputs kept here and copied to the input manager each frame.
    /// </summary>
    protected   Vector2     PanAngle = Vector2.zero;
    protected   float       Zoom = 0f;

    void Start()
    {
        // Starts at the screen centre and spans 40% of the width and half the height; on 1280x720,
        // presses count from x 640 to 1152 and y 360 to 720.
        rectBoundingBox = new Rect(0.5f * Screen.width, 0.5f * Screen.height,
                                    0.4f * Screen.width, 0.5f * Screen.height);
    }

    /// <summary>
    /// Also zeroes the smoothed outputs, so easing restarts from zero.
    /// </summary>
    public void Reset()
    {
        TargetZoom = 0f;
        TargetZoomDelta = 0f;
        TargetPan = Vector2.zero;
        TargetPanDelta = Vector2.zero;
        dragging = false;
        mousedown = -1;
        initialDistance = 0f;
        fingerId1 = -1;
        fingerId2 = -1;
        PanAngle = Vector2.zero;
        Zoom = 0f;
    }

    protected virtual void Update()
    {
        if (Master.GameState != eGameState.PLAYING || Master.Paused)
            return;
        if (!Master.InputKeyboard)
        {
            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        // A touch that begins outside the area never gets a slot and is ignored
                        // until lifted.
                        if (rectBoundingBox.Contains(touch.position))
                        {
                            // Once the first slot is taken, any new touch fills the second,
                            // replacing an earlier second finger.
                            if (fingerId1 == -1)
                            {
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
                                // Start minus current: the pan moves against the finger, and a
                                // move of 0.1 of the screen becomes 0.5 of pan.
                                Vector2 delta = firstTouchPosition - new Vector2(Mathf.Clamp(touch.position.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(touch.position.y / (float)Screen.height, -1f, 1f));
                                // Movements under 5% of the screen still count as a tap.
                                if (!dragging && (delta.magnitude > 0.05f))
                                {
                                    dragging = true;
                                }
                                if (dragging)
                                    TargetPanDelta = delta * 5f;
                            }
                        }
                        else
                        {
                            // With two fingers down only positions are stored; the zoom is derived
                            // after the loop.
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
                            // A tap clears both pan and zoom.
                            if (!dragging)
                            {
                                TargetPan = Vector2.zero;
                                TargetZoom = 0f;
                            }
                            else
                            {
                                // Folds the drag into the base pan so the next drag continues from
                                // it.
                                TargetPan = new Vector2(Mathf.Clamp(TargetPan.x + TargetPanDelta.x, -1f, 1f), Mathf.Clamp(TargetPan.y + TargetPanDelta.y, -1f, 1f));
                            }
                            TargetPanDelta = Vector2.zero;
                            dragging = false;
                            fingerId1 = -1;
                        }
                        if (touch.fingerId == fingerId2)
                        {
                            // Keeps the pinch result as the new base zoom.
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
                // Captured once per pinch and cleared when the second finger lifts.
                if (initialDistance == 0f)
                    initialDistance = Vector2.Distance(firstTouchPosition, secondTouchPosition);
                // Fingers moving from 0.4 to 0.3 of the screen apart give (0.4 - 0.3) * 5 = 0.5.
                TargetZoomDelta = (initialDistance - Vector2.Distance(firstTouchPosition, secondTouchPosition)) * 5f;
            }
        }
        else
        {
            if (mousedown == -1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Returning early skips the smoothing and the push to the input manager for
                    // this frame.
                    if (!rectBoundingBox.Contains(Input.mousePosition))
                        return;
                    mousedown = 0;
                    firstTouchPosition = new Vector2(Mathf.Clamp(Input.mousePosition.x / (float)Screen.width, -1f, 1f), Mathf.Clamp(Input.mousePosition.y / (float)Screen.height, -1f, 1f));
                }
                // If both buttons go down in the same frame, the right button wins.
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
                // A release of either button ends the gesture.
                if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
                {
                    if (!dragging)
                    {
                        TargetPan = Vector2.zero;
                        TargetZoom = 0f;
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
                    }
                    if (dragging)
                    {
                        if (mousedown == 0)
                            TargetPanDelta = delta * 5f;
                        // Horizontal movement only; dragging left raises zoom.
                        if (mousedown == 1)
                            TargetZoomDelta = delta.x * 5f;
                    }
                }
            }
        }


        // Moves about 8% of the remaining way per frame at 60 fps; Lerp caps the factor at 1.
        PanAngle = Vector2.Lerp(PanAngle, new Vector2(Mathf.Clamp(TargetPan.x + TargetPanDelta.x, -1f, 1f), Mathf.Clamp(TargetPan.y + TargetPanDelta.y, -1f, 1f)), Time.deltaTime * 5f);
        Zoom = Mathf.Lerp(Zoom, Mathf.Clamp(TargetZoom + TargetZoomDelta, -1f, 1f), Time.deltaTime * 5f);

        // Assigned on each frame that reaches here, so values set elsewhere are replaced.
        InputManager.ActiveInputManager.PanAngle = PanAngle;
        InputManager.ActiveInputManager.Zoom = Zoom;
    }

}
