using UnityEngine;

// Helicopter: an aircraft with the rescue rope. In vertical mode the rotor holds it up at any
// speed, in flight and standing on the ground: the throttle climbs above HoverPotenza and sinks
// below it, the stick tilts it to move slowly. Out of vertical mode it flies as any aircraft.
public class Aircraft_MH60 : Aircraft {
	public Rope Rope;
	public float HoverPotenza = 0.5f;		// Potenza che la tiene ferma in quota
	public float MaxClimbSpeed = 10;		// Salita a potenza piena, discesa a potenza zero
	public float MaxTilt = 20;				// Inclinazione a comando pieno (gradi)
	public float HoverDrag = 0.5f;			// Frenata dell'aria sul moto orizzontale

	protected override void FixedUpdate() {
		bool rotor = Vertical && Master.GameState==eGameState.PLAYING && (Stato==eAereoState.INVOLO || Stato==eAereoState.ATERRA);
		Quaternion rotation=transform.rotation;
		Vector3 velocity=rigidbody.velocity;
		// Gusts, fuel, gear, altitude, states and the speed's bookkeeping go on as for any aircraft
		base.FixedUpdate();
		// The rotor's flight then takes the place of the wing's (or the wheels') that the base ran
		if(rotor && (Stato==eAereoState.INVOLO || Stato==eAereoState.ATERRA))
		{
			UpdateRotor(rotation, velocity);
		}
	}

	// From the attitude and motion the step began with: the stick sets the tilt, the tilted lift
	// pushes it sideways against the air, the throttle sets the climb, the rotor holds its weight.
	void UpdateRotor(Quaternion rotation, Vector3 velocity)
	{
		if(!Master.InputKeyboard || Master.RemoteControlled)
		{
			// The device's tilt, with the gusts, as UpdateVolo reads it
			AsseV=(InputManager.ActiveInputManager.PitchYaw.x+deltaYY)/90;
			AsseH=-(InputManager.ActiveInputManager.PitchYaw.z+deltaXX)/90;
		}
		Vector3 angles=rotation.eulerAngles;
		transform.rotation=Quaternion.Euler(Mathf.LerpAngle(angles.x,AsseV*MaxTilt,Time.deltaTime*2),angles.y,Mathf.LerpAngle(angles.z,-AsseH*MaxTilt,Time.deltaTime*2));
		SetTail();
		Vector3 push=new Vector3(transform.up.x,0,transform.up.z)*9.81f;
		velocity+=(push-new Vector3(velocity.x,0,velocity.z)*HoverDrag)*Time.deltaTime;
		velocity.y=Mathf.Lerp(velocity.y,(Potenza-HoverPotenza)/HoverPotenza*MaxClimbSpeed,Time.deltaTime);
		rigidbody.velocity=velocity;
		rigidbody.angularVelocity=Vector3.zero;
		rigidbody.AddForce(0,9.81f,0,ForceMode.Acceleration);
		Velocita=Vector3.Project(rigidbody.velocity,transform.forward).magnitude;
		// Held up by the rotor, it does not stall
		if(Stallo)
		{
			Stallo=false;
			goAudioAlarm.audio.Stop();
		}
	}
}
