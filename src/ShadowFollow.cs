/*
 * Keeps a shadow projector under the active aircraft each frame. Awake picks the shadow kind from
 * QualitySet.BlobShadowLevel. Start then caches the aircraft transform that Update reads.
 */
using UnityEngine;

public class ShadowFollow : MonoBehaviour {
    public Projector LowShadowProjector;
    public Vector3 Offset = Vector3.zero;
    public float BlobShadowHDSize = 10f;

    private Projector projector;
    private Transform shadowTarget;

    void Awake() {
        projector = gameObject.GetComponent<Projector>();
        // Level 0 uses this projector; any other level spawns an HD blob shadow that targets the
        // aircraft and is sized by BlobShadowHDSize.
        if (QualitySet.BlobShadowLevel == 0)
            projector.enabled = true;
        else {
            GameObject blobShadow = (GameObject)Instantiate(UnityEngine.Resources.Load("Aircrafts/Shared/BlobShadowHD"));
            blobShadow.GetComponent<CharacterShadow>().target = Level.ActiveLevel.ActiveAircraft.gameObject;
            blobShadow.GetComponent<CharacterShadow>().Size = BlobShadowHDSize;
        }
	}
	void Start () {
        shadowTarget = Level.ActiveLevel.ActiveAircraft.transform;
        // The low shadow projector is on only when realtime shadows are off.
        SetLowShadow(!QualitySet.RealtimeShadows);
	}
	
    public void SetLowShadow(bool LowShadowEnabled) {
        LowShadowProjector.enabled = LowShadowEnabled;
    }

    void Update () {
        transform.position = new Vector3(shadowTarget.position.x, shadowTarget.position.y, shadowTarget.position.z) + (transform.forward * Offset.z) + (transform.up * Offset.y) + (transform.right * Offset.x);
        // A pitch of 90 points the projector straight down, keeping only the aircraft's yaw.
        transform.eulerAngles = new Vector3(90, shadowTarget.eulerAngles.y, 0);
        // Roll narrows the shadow: 0° gives aspect 1, 60° gives 0.5 and 90° gives 0.
        projector.aspectRatio = Mathf.Abs(Mathf.Cos(shadowTarget.eulerAngles.z * Mathf.Deg2Rad));
    }
}
