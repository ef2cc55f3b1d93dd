using UnityEngine;

/// <summary>
/// A seal waiting to be lifted by rope. Once a rope segment has caught it (Climb), it climbs up to
/// the aircraft and counts for the rope rescue step.
/// </summary>
public class SealRescue : MonoBehaviour
{
    public float ClimbSpeed = 3;            // Metri al secondo lungo la fune
    public float BoardDistance = 2;         // A questa distanza dall'aereo e' a bordo

    private bool climbing;

    public void Climb()
    {
        climbing = true;
    }

    void Update()
    {
        if (!climbing || Level.ActiveLevel == null || Level.ActiveLevel.ActiveAircraft == null)
            return;

        // The seal stays a child of its rope segment, which keeps that segment taken until it is
        // on board; its world position is moved toward the aircraft each frame.
        Vector3 top = Level.ActiveLevel.ActiveAircraft.transform.position;
        Vector3 way = top - transform.position;
        float climb = ClimbSpeed * Time.deltaTime;
        transform.position = way.magnitude <= climb ? top : transform.position + way.normalized * climb;
        if (Vector3.Distance(transform.position, top) < BoardDistance)
        {
            climbing = false;
            LevelStep_RopeRescueSeals step = Level.ActiveLevel.CurrentStep as LevelStep_RopeRescueSeals;
            if (step != null)
                step.Rescued++;
            Destroy(gameObject);
        }
    }
}
