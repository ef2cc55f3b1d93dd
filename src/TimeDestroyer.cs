using UnityEngine;


/// <summary>
/// Entity destroyer by time.
/// </summary>
public class TimeDestroyer : MonoBehaviour {

    /// <summary>
    /// The delay.
    /// </summary>
    public float Delay;
    /// <summary>
    /// The destroyed.
    /// </summary>
    [HideInInspector]
    public OnDestroyed Destroyed;

    #region UNITY_METHODS

    private void FixedUpdate() {
        if (Delay <= 0f) {
            // Destroy takes effect after the current update, so the callback still runs this step.
            // A delay of zero or less destroys the object on the first step.
            Destroy(gameObject);
            if (Destroyed != null) {
                Destroyed();
            }
        }
        Delay -= Time.deltaTime;
    }
    #endregion UNITY_METHODS

}
