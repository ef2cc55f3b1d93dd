/*
 * Object a rope can hook; replay init detaches it and freezes its rigidbody with collisions off.
 */
using UnityEngine;

public class RopeTarget : ReplayObject {

    public override void InitReplay(ObjectFrame Frame) {
        base.InitReplay(Frame);

        this.transform.parent = null;
        rigidbody.isKinematic = true;
        rigidbody.detectCollisions = false;
        rigidbody.Sleep();
    }

    public void Roped() {
        // Outside a LevelStep_RopeTake step, being roped sets nothing.
        if (Level.ActiveLevel.CurrentStep is LevelStep_RopeTake)
            (Level.ActiveLevel.CurrentStep as LevelStep_RopeTake).Taked = true;
    }
}
