using UnityEngine;

/// <summary>
/// Controller for IA not following a trajectory.
/// </summary>
public class TranslateController : MonoBehaviour {

    public Vector3 Speed = Vector3.zero;

    #region UNITY_METHODS

    public virtual void FixedUpdate() {
        if (!Master.Replay) {
            // Speed is per second and applied in local space.
            transform.Translate(Speed * Time.deltaTime);
        }
    }
    #endregion UNITY_METHODS
}
