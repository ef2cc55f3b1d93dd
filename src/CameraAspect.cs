/*
 * Sets the attached camera's aspect ratio from Aspect once, on Awake.
 */
using UnityEngine;
using KGFUtils;

public class CameraAspect : MonoBehaviour
{

    public float Aspect = 1f;

    void Awake()
    {
        camera.aspect = Aspect;
    }

}
