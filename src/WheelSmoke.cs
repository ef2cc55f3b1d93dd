/*
 * Puffs wheel smoke for half a second at touchdown. Update first counts down any running puff and
 * stops it. Then, during play or replay, it arms once the gear is DOWN while Stato is not ATERRA.
 * It fires on the next frame Stato is ATERRA, and stays disarmed until Stato leaves ATERRA again.
 */
using UnityEngine;

public class WheelSmoke : MonoBehaviour {

    private WheelCollider wheelCollider;
    private ParticleEmitter smokeParticleEmitter;
    private float timeLeft;
    private bool armed = false;

    void Awake() {
        smokeParticleEmitter = transform.GetComponentInChildren<ParticleEmitter>();
        wheelCollider = transform.GetComponent<WheelCollider>();
    }

    // Update is called once per frame
    void Update() {
        // This countdown runs before the game-state check, so a puff already started still times
        // out outside play.
        if (smokeParticleEmitter.emit) {
            if (timeLeft <= 0f)
                smokeParticleEmitter.emit = false;
            else
                timeLeft -= Time.deltaTime;
        }

        if (Master.GameState != eGameState.PLAYING && !Master.Replay)
            return;


        // Arming with the gear down off the ground means smoke puffs once per touchdown, not every
        // frame on the ground.
        if (!armed && Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.DOWN && Level.ActiveLevel.ActiveAircraft.Stato != eAereoState.ATERRA)
            armed = true;
        else if (armed) {
            if (Master.Replay) {
                if (Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATERRA) {
                    timeLeft = 0.5f;
                    smokeParticleEmitter.emit = true;
                    armed = false;
                    // In replay, the wheel collider is also turned off at touchdown.
                    wheelCollider.enabled = false;
                }
            }
            else
            if (Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATERRA) {
                timeLeft = 0.5f;
                smokeParticleEmitter.emit = true;
                armed = false;
            }
        }
    }
}
