/*
 * Drives a player or replayed aircraft as a state machine over Stato, on top of AircraftBase.
 * FixedUpdate rolls random gusts, reads keyboard axes, burns fuel and finishes gear moves. It then
 * hands off to one Update* method per state. Contact reports arrive through Atterraggio, which
 * picks the next state or a crash from the collider's name and the speeds. At the end of each
 * non-intro step, Velocity and Accel are rebuilt from how far the transform moved since
 * lastPosition, so any teleport should go through SetPosition. RecordReplayFrame, InitReplay and
 * SetReplayFrame save and restore the same set of fields.
 */
using System;
using UnityEngine;

public class Aircraft : AircraftBase {

	protected Vector3 IphoneAcc;
	/// <summary>
	/// Holds the pitch/yaw vector read from InputManager on each non-keyboard flight step; only its
	/// x and z parts are used.
	/// </summary>
	protected Vector3 IphoneAccFiltered;
	/// <summary>
	/// Suffix for the names of objects spawned in Update. It starts at 10 and steps by 10, so the
	/// spawns are named TRJ10, TRJ20 and so on.
	/// </summary>
	private int i=10;
	/// <summary>
	/// Current smoothing weight, eased toward a target inside both filters. Writing 0.001 here
	/// makes the rotation filter start almost frozen and ramp up again.
	/// </summary>
	protected float LowPassFilterFactor=0.1f;
	/// <summary>
	/// Set from speed by UpdateVolo, UpdateTerra and UpdatePonte. Besides steering the filters,
	/// flight code multiplies it by 10 as the blend that swings the velocity onto the nose.
	/// </summary>
	public float LowPassFilterFactorTarget=0.1f;
	//Variables for Low Pass Filter.
	protected Vector3 lowPassValue=Vector3.zero;
	/// <summary>
	/// Rotation filter state. It is resynced to the current orientation whenever
	/// LowPassFilterFactor is reset, so the Slerp does not pull back toward a stale attitude.
	/// </summary>
	protected Quaternion lowPassValueq=Quaternion.identity;
	/// <summary>
	/// y keeps the heading at the last filter resync; x and z hold the offset pitch and roll angles
	/// computed in the tilt branch of UpdateVolo.
	/// </summary>
	protected Vector3 TempRot;
	/// <summary>
	/// Countdown that zeroes the accumulated drift deltaXX/deltaYY every 5 seconds.
	/// </summary>
	protected float resetTime;
	
	/// <summary>
	/// Time left in the current gust. When it runs out, a new gust lasts a random 0 to
	/// rafficaDuration seconds.
	/// </summary>
	protected float raffica;
	public float rafficaDuration = 0.5f;
	public float rafficaStrength = 0.03f;
	
	/// <summary>
	/// Wind target in world units per second. At altitude 10 or below only a tenth of it is
	/// applied.
	/// </summary>
	public Vector3 wind = Vector3.zero;
	public Vector3 windTo = Vector3.zero;
	public Vector3 windCurrent = Vector3.zero;
	/// <summary>
	/// Per-gust offsets in the range ±rafficaStrength, added to the keyboard axes and to the
	/// refuelling drift.
	/// </summary>
	public float deltaX;
	public float deltaY;
	/// <summary>
	/// Running sums of deltaX/deltaY, grown by one offset per fixed step. For example, deltaX 0.02
	/// held for 10 steps adds 0.2. They offset the tilt angles in UpdateVolo and jitter the wheel
	/// suspension on the ground.
	/// </summary>
	public float deltaXX;
	public float deltaYY;
	/// <summary>
	/// Velocity reference that SmoothDamp needs across calls; it must persist between steps.
	/// </summary>
	protected Vector3 accelChangeVel=Vector3.zero;

	/// <summary>
	/// Seconds left in the catapult stroke, and the speed the stroke has built up so far.
	/// </summary>
	float lancioTime;
	float velocitaLancio;
	
	/// <summary>
	/// Real seconds between two replay frames. lastTime starts at 0, so the first frame measures
	/// from startup.
	/// </summary>
	protected float localDeltaTime;
	private float lastTime;
	
	/// <summary>
	/// When Q is released, spawns a prefab loaded from Resources at the aircraft's pose and passes
	/// it the current Velocita as TargetSpeed.
	/// </summary>
	void Update() {
		if(Input.GetKeyUp(KeyCode.Q))
		{
	        GameObject A = Instantiate(Resources.Load("Scene/TRJ00"),transform.position, transform.rotation) as GameObject;
			A.GetComponent<TrajectoryTriggerAircraft2>().TargetSpeed = Velocita;
			A.name = string.Format("TRJ{0}",i);
			i+=10;
		}
	}
	/// <summary>
	/// Resyncs the rotation filter to the present attitude with a near-zero factor, so later
	/// LowPassFilterq calls ease in from here. UpdateDecollo, stall recovery and UpdateLancio
	/// repeat the same three steps.
	/// </summary>
	public void SmoothIn()
	{
		LowPassFilterFactor=0.001f;
		lowPassValueq = Quaternion.Euler(transform.eulerAngles);
		TempRot.y = transform.eulerAngles.y;
	}
	/// <summary>
	/// For tilt or remote input, seeds the filter from the spawn attitude. An aircraft that starts
	/// in INVOLO gets Velocita along its nose, so it does not start at rest.
	/// </summary>
	protected override void Start() {
		base.Start();
		if(!Master.InputKeyboard || Master.RemoteControlled)
		{
			lowPassValueq = Quaternion.Euler(transform.eulerAngles);
			TempRot.y = transform.eulerAngles.y;	
		}
		if(Stato==eAereoState.INVOLO)
			rigidbody.velocity = transform.forward*Velocita;
	}
	
	
	/// <summary>
	/// Exponential smoothing toward the sample. The weight is factor*dt*40; with factor 0.1 and dt
	/// 0.02 each call covers 8% of the gap. The factor itself first eases toward
	/// LowPassFilterFactorTarget.
	/// </summary>
	private Vector3 LowPassFilter (Vector3 newSample) {
		LowPassFilterFactor = Mathf.Lerp(LowPassFilterFactor,LowPassFilterFactorTarget, Time.deltaTime);
		lowPassValue = Vector3.Lerp(lowPassValue, newSample, LowPassFilterFactor * Time.deltaTime*40);
		return lowPassValue;
	}
	
	/// <summary>
	/// Same scheme for rotations. The factor eases toward 4×target clamped to 0.01..0.1, so a
	/// target of 0.02 aims at 0.08. The Slerp weight also scales with SpeedFactorH. Both filters
	/// write LowPassFilterFactor, toward different goals.
	/// </summary>
	protected Quaternion LowPassFilterq (Quaternion newSample) {
		LowPassFilterFactor = Mathf.Lerp(LowPassFilterFactor,Mathf.Clamp(LowPassFilterFactorTarget*4,.01f,.1f), Time.deltaTime);
		lowPassValueq = Quaternion.Slerp (lowPassValueq, newSample, LowPassFilterFactor * SpeedFactorH * Time.deltaTime * 22);
		return lowPassValueq;
	}
	/// <summary>
	/// Order matters here. Gusts and drift are updated before the input that uses them, and the
	/// state handlers run before Velocity is measured. lastPosition is written last, so the next
	/// step's difference spans exactly one step.
	/// </summary>
	protected virtual void FixedUpdate() {
		if(Master.GameState==eGameState.INTRO)
			return;
		// Counts the gust down; on expiry it rolls a new duration and new offsets in one go.
		if(raffica>0)
		{
			raffica-=Time.deltaTime;
		}
		else
		{
			raffica= UnityEngine.Random.Range(0f,1f)*rafficaDuration;
			deltaX= UnityEngine.Random.Range(-1f,1f)*rafficaStrength;
			deltaY= UnityEngine.Random.Range(-1f,1f)*rafficaStrength;
		}
		// Every 5 seconds the drift sums drop back to zero; in between they grow by the current
		// gust each step.
		if(resetTime<=0)
		{
			resetTime=5;
			deltaXX=0;
			deltaYY=0;
		}
		else
		{
			resetTime-=Time.deltaTime;
			deltaXX+=deltaX;
			deltaYY+=deltaY;
		}
		if(Master.GameState==eGameState.PLAYING && !ControlsDisabled)
		{
			// Keyboard axes get the gust added here. The tilt path reads its input inside
			// UpdateVolo instead.
			if(Master.InputKeyboard && !Master.RemoteControlled)
			{
				AsseH=Input.GetAxis ("Horizontal")+deltaX;
				AsseV=Input.GetAxis ("Vertical")+deltaY;
				SetTail();
			}
		}
		SetAirbrake();
		SetPotenza(InputManager.ActiveInputManager.Potenza);
		// Fuel burns in proportion to Potenza. At exactly 0 neither branch runs, so the turbine is
		// stopped only on the step that first drives FuelLeft below zero.
		if(FuelLeft>0)
		{
			FuelLeft-=Potenza*Time.deltaTime*FuelBurnFactor;
		}
		else if(FuelLeft<0)
		{
			FuelLeft=0;
			if(goAudioTurbina.audio.isPlaying)
				goAudioTurbina.audio.Stop();
		}
		// Gear moves are timed. Once timeGearLeft goes below zero, GearDown or GearUp is called to
		// match the direction of travel.
		if(LandingGearState == eGearState.TODOWN || LandingGearState == eGearState.TOUP)
		{
			timeGearLeft-=Time.deltaTime;
			if(timeGearLeft<0)
			{
				if(LandingGearState == eGearState.TODOWN)
				{
					GearDown();
				}
				if(LandingGearState == eGearState.TOUP)
				{
					GearUp();
				}
			}
		}
		// Outside play, a wreck keeps its splash and may latch onto the carrier, and a parked deck
		// aircraft is left alone. Every other state is held in place: velocity is zeroed and a
		// 9.81 upward acceleration is added, matching Unity's default gravity.
		if(Master.GameState!=eGameState.PLAYING)
		{
			switch (Stato)
			{
			case eAereoState.APPONTATO:
				break;
			case eAereoState.ESPLOSO:
			case eAereoState.COLLISIONETERRA:
				Altitude=0;
				// The splash runs only while the wreck moves faster than 2 at or below y 0. It is
				// kept at water level under the aircraft and turned off when the wreck slows or
				// rises.
				if(goSplash.GetComponent<ParticleEmitter>().emit==false)
				{
					if(Velocity.magnitude>2)
					{
						if(transform.position.y<=0)
						{
							goSplash.transform.position=new Vector3(transform.position.x,0,transform.position.z);
							goSplash.GetComponent<ParticleEmitter>().emit=true;
						}
					}
				}
				else
				{
					goSplash.transform.position=new Vector3(transform.position.x,0,transform.position.z);
					if(Velocity.magnitude<2 || transform.position.y>0)
					{
						goSplash.GetComponent<ParticleEmitter>().emit=false;
					}
				}
				// A wreck that is above water but under 30, within 60 of goCarrier and moving
				// within 7 of the carrier's velocity is welded to goCarrierShip. The count check
				// adds at most one FixedJoint.
				if(transform.position.y>0)
				{
					if(transform.position.y<30)
					{
						if((transform.position-goCarrier.transform.position).magnitude<60)
						{
							if((goCarrier.rigidbody.velocity-rigidbody.velocity).magnitude<7)
							{
								if(gameObject.GetComponents<FixedJoint>().Length==0)
								{
									FixedJoint Joint=gameObject.AddComponent(typeof(FixedJoint)) as FixedJoint;
									Joint.connectedBody = (goCarrierShip.rigidbody);
								}
							}
						}
					}
				}
				break;
			default:
				if(!rigidbody.isKinematic)
					rigidbody.velocity=Vector3.zero;
				rigidbody.AddForce(0,9.81f,0,ForceMode.Acceleration);
				break;
			}
		}
		else
		{
			// Altitude is refreshed every AltitudeUpdateInterval. A ray starts 2 below the active
			// aircraft and goes down 10000 on layer 19 only. A hit at y 40 under y 150 gives 110;
			// a hit at y -5 is floored to 0, giving 150. With no hit, the raw y stands.
			if(altitudeTimeLeft<=0)
			{
				altitudeTimeLeft=AltitudeUpdateInterval;
				Altitude=transform.position.y;
				Ray ray=new Ray(Level.ActiveLevel.ActiveAircraft.transform.position+Vector3.down*2, Vector3.down);
				RaycastHit hit;
				int layerMask = 1 << 19;
				if (Physics.Raycast(ray, out hit, 10000, layerMask))
				{
					Altitude=Level.ActiveLevel.ActiveAircraft.transform.position.y-Mathf.Max(0,hit.point.y);
				}
			}
			else
			{
				altitudeTimeLeft-=Time.deltaTime;
			}
			// Above 0.9 power each flame gets a random length between BurnsLenght and
			// BurnsLenght+0.05 and a random spin, so it flickers frame by frame.
			if(Potenza>0.9f)
			{
				if(goBurnDx!=null) 
				{
					goBurnDx.transform.localScale=new Vector3(UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f),1.5f,UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f));
					goBurnDx.transform.Rotate(new Vector3(0,UnityEngine.Random.Range(0,360),0));
				}
				if(goBurnSx!=null)
				{
					goBurnSx.transform.localScale=new Vector3(UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f),1.5f,UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f));
					goBurnSx.transform.Rotate(new Vector3(0,UnityEngine.Random.Range(0,360),0));
				}
			}
			// Ground and deck states pin Altitude to 2, and wrecks pin it to 0, so altitude-based
			// code sees fixed values there.
			switch (Stato)
			{
			case eAereoState.INVOLO:
				if(!AutoPilot)
				{
					UpdateVolo();
				}
				else
				{
					UpdateAutoPilot();
				}
				break;
			case eAereoState.DECOLLO:
				UpdateDecollo();
				break;
			case eAereoState.APPONTAGGIO:
				UpdateAppontaggio();
				break;
			case eAereoState.ATTERRAGGIO:
				UpdateAtterraggio();
				break;
			case eAereoState.AMMARAGGIO:
				UpdateAmmaraggio();
				break;
			case eAereoState.ATERRA:
			case eAereoState.ATTERRATOBASE:
			case eAereoState.ATTERRATOHANGAR:
				Altitude=2;
				UpdateTerra();
				break;
			case eAereoState.INPONTE:
				Altitude=2;
				UpdatePonte();
				break;
			case eAereoState.APPONTATO:
				// Levels pitch and roll toward 0 at a rate of 10*dt while keeping heading;
				// LANCIOPRONTO below does the same.
				transform.localEulerAngles=new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,0,Time.deltaTime*10),transform.localEulerAngles.y,Mathf.LerpAngle(transform.localEulerAngles.z,0,Time.deltaTime*10));
				Altitude=2;
				UpdateAppontato();
				break;
			case eAereoState.LANCIO:
				Altitude=2;
				UpdateLancio();
				break;
			case eAereoState.LANCIOPRONTO:
				transform.localEulerAngles=new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,0,Time.deltaTime*10),transform.localEulerAngles.y,Mathf.LerpAngle(transform.localEulerAngles.z,0,Time.deltaTime*10));
				Altitude=2;
				break;
			case eAereoState.REFUELING:
				UpdateRefueling();
				break;
			case eAereoState.ESPLOSO:	
			case eAereoState.COLLISIONETERRA:
				Altitude=0;
				break;
			}
			
		}
		Vector3 LastVelocity=Velocity;
		// Velocity comes from the transform, not the rigidbody, so it also covers kinematic and
		// parented motion such as the catapult stroke. Accel is smoothed with smoothTime dt*10 and
		// capped at 400.
		Velocity=(transform.position-lastPosition)/Time.deltaTime;
		Accel=Vector3.SmoothDamp(Accel, (Velocity-LastVelocity)/Time.deltaTime, ref accelChangeVel,Time.deltaTime*10,400);
		lastPosition=transform.position;
	}

	/// <summary>
	/// Moves the aircraft and resets lastPosition together, so the next FixedUpdate does not read
	/// the jump as speed.
	/// </summary>
	public void SetPosition(Vector3 Position)
	{
		transform.position=Position;
		lastPosition=Position;
	}
	/// <summary>
	/// Reads the device accelerometer. x flips sign for every orientation other than LandscapeLeft,
	/// while y and z pass through.
	/// </summary>
	protected Vector3 Acceleration ()
	{
		float AccelX=0;
		float AccelY=0;
		float AccelZ=0;
		
		AccelY=Input.acceleration.y;
		AccelZ=Input.acceleration.z;
		if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
			AccelX=Input.acceleration.x;
		} else {
			AccelX = -Input.acceleration.x;
		}
		return new Vector3(AccelX, AccelY, AccelZ);	
	}
	/// <summary>
	/// Leaves the ground or deck. It unparents the aircraft, cycles the body through Sleep and
	/// WakeUp while writing back the speed read before, switches to INVOLO and resyncs the rotation
	/// filter. UpdateTerra and UpdatePonte call it when the wheels stop touching.
	/// </summary>
	protected void UpdateDecollo()
	{
		Debug.Log("UpdateDecollo");
		transform.parent=null;
		Velocity=rigidbody.velocity;
		rigidbody.Sleep();
		rigidbody.WakeUp();
		rigidbody.velocity=Velocity;
		Stato=eAereoState.INVOLO;
		LowPassFilterFactor=0.001f;
		lowPassValueq = Quaternion.Euler(transform.eulerAngles);
		TempRot.y = transform.eulerAngles.y;
	}
	
	
	/// <summary>
	/// Engaging only works in INVOLO, outside a stall and when not Vertical, and it turns gravity
	/// off. Disengaging always turns gravity back on.
	/// </summary>
	public void SetAutoPilot(bool Enabled)
	{
		if(Enabled)
		{
			if(Stato==eAereoState.INVOLO && !Stallo && !Vertical)
			{
				rigidbody.useGravity=false;
				AutoPilot=true;
			}
		}
		else
		{
			rigidbody.useGravity=true;
			AutoPilot=false;
			
		}
	}
	
	/// <summary>
	/// Eases pitch and roll to level at a rate of dt and applies thrust against a drag of
	/// Velocita²·coeff·0.2 + 60000/|Velocita|. The velocity is bent onto the nose. Autopilot drops
	/// out if Velocita falls between 20 and StallSpeed above altitude 20.
	/// </summary>
	protected void UpdateAutoPilot()
	{
		transform.eulerAngles=new Vector3(Mathf.LerpAngle(transform.eulerAngles.x,0,Time.deltaTime),transform.eulerAngles.y,Mathf.LerpAngle(transform.eulerAngles.z,0,Time.deltaTime));
		Resistenza=Velocita*Velocita*CoefficienteAerodinamica*0.2f+60000/Mathf.Abs(Velocita);
		float pWoC;
		// Thrust scales with altitude. Below AltTang it runs from 0.8 at sea level up to 1; above,
		// it falls by 1/6000 per unit. With AltTang 3000, altitude 1500 gives 0.9·Potenza and 6000
		// gives 0.5·Potenza.
		if(Altitude<AltTang)
		{
			pWoC=Potenza*(.8f+.2f*(Altitude/AltTang));
		}
		else
		{
			pWoC=Potenza*(1-((Altitude-AltTang)/6000));
		}
		Accelerazione = (((MaxPower*pWoC)-Resistenza)/rigidbody.mass);
		rigidbody.AddRelativeForce(0,0,Accelerazione,ForceMode.Acceleration);
		rigidbody.velocity=Vector3.Lerp(rigidbody.velocity,transform.forward*rigidbody.velocity.magnitude,LowPassFilterFactorTarget*10);
		Velocita=Vector3.Project(rigidbody.velocity,transform.forward).magnitude;
		if(Velocita<StallSpeed && Velocita>20 && Altitude>20)
		{
			rigidbody.useGravity=true;
			AutoPilot=false;
		}
	}
	protected void UpdateVolo()
	{
		// Below StallSpeed the rate scale is halved and the smoothing target drops to 0. Otherwise
		// the target is an eased fraction of the way from StallSpeed to StableFlight, times 0.1,
		// clamped to 0.0007..0.1.
		float factorExtra=0.25f;
		if(Velocita<StallSpeed)
		{
			LowPassFilterFactorTarget=0;
			factorExtra=.12f;
		}
		else {
			LowPassFilterFactorTarget=Mathf.Clamp(Easing.EaseIn((Velocita-StallSpeed)/(StableFlight-StallSpeed),EasingType.Quadratic)*.1f,0.0007f,.1f);
		}
		float CoefficienteResistenzaEvetNos = CoefficienteAerodinamica;
		// A yaw that follows bank: -sin(2·roll)·0.6 is zero when level and at 90° roll, and
		// reaches -0.6 at 45°. It is applied about world up.
		float targetRoll = -Mathf.Sin(transform.eulerAngles.z*Mathf.Deg2Rad*2) * 0.6f;
		if(Master.GameState==eGameState.PLAYING && !ControlsDisabled)
		{
			if(Master.InputKeyboard && !Master.RemoteControlled)
			{
				// Builds roll about the nose, pitch about the wing and bank yaw as world-axis
				// rotations, then premultiplies them onto the current attitude. With dt 0.02,
				// AsseH 1, factorExtra 0.5 and SpeedFactorH 1, the roll step is 2°.
				factorExtra+=LowPassFilterFactorTarget*6*(.4f+Master.Sensitivity*.4f);
				Quaternion DeltaQuaternion=Quaternion.AngleAxis(Time.deltaTime*200*-AsseH*factorExtra*SpeedFactorH,transform.forward);
				Quaternion DeltaQuaternionRoll=Quaternion.AngleAxis(Time.deltaTime*30*targetRoll*factorExtra,Vector3.up);
				Quaternion DeltaQuaternionVert=Quaternion.AngleAxis(Time.deltaTime*100*AsseV*factorExtra*SpeedFactorV,transform.right);
				transform.rotation=DeltaQuaternion*DeltaQuaternionVert*DeltaQuaternionRoll*transform.rotation;
			}
			else
			{
				factorExtra+=LowPassFilterFactorTarget*6*(.4f+Master.Sensitivity*.4f);
				
				// Tilt input gives the roll angle in z and the pitch angle in x, each with drift
				// added. Pitch fades as roll grows: at z 45 only half of x remains. Dividing by 90
				// turns both into axis values.
				IphoneAccFiltered=InputManager.ActiveInputManager.PitchYaw;
				
				TempRot.z =IphoneAccFiltered.z+deltaXX;
				TempRot.x=(IphoneAccFiltered.x+deltaYY)*(1-Mathf.Abs(IphoneAccFiltered.z/90));
				AsseV=TempRot.x/90;
				AsseH=-TempRot.z/90;
				SetTail();
				Quaternion DeltaQuaternion=Quaternion.AngleAxis(Time.deltaTime*200*-AsseH*factorExtra*SpeedFactorH,transform.forward);
				Quaternion DeltaQuaternionRoll=Quaternion.AngleAxis(Time.deltaTime*30*targetRoll*factorExtra,Vector3.up);
				Quaternion DeltaQuaternionVert=Quaternion.AngleAxis(Time.deltaTime*100*AsseV*factorExtra*SpeedFactorV,transform.right);
				transform.rotation=DeltaQuaternion*DeltaQuaternionVert*DeltaQuaternionRoll*transform.rotation;
			}
		}
		// Product of the cosines of pitch and roll; 1 when level, smaller when banked or pitched.
		float FattoreCosenoDiR=Mathf.Cos(transform.eulerAngles.x*Mathf.Deg2Rad)*Mathf.Cos(transform.eulerAngles.z*Mathf.Deg2Rad);
		// The airbrake adds full drag above 1.2×StallSpeed and a fifth of it below; lowered gear
		// adds 7 more.
		if(Velocita>StallSpeed*1.2f)
		{
			CoefficienteResistenzaEvetNos+=CoefficienteAirbrake*AirBrake;
		}
		else
		{
			CoefficienteResistenzaEvetNos+=CoefficienteAirbrake/5*AirBrake;
		}
		if(LandingGearState==eGearState.DOWN)
		{
			CoefficienteResistenzaEvetNos += 7;
		}
		if(!Stallo)
		{
			rigidbody.drag=Mathf.Lerp(rigidbody.drag,0,Time.deltaTime);
			rigidbody.angularDrag=Mathf.Lerp(rigidbody.angularDrag,1,Time.deltaTime);
			// Near stall, lift is reduced unless power is high. With StallSpeed 60, Velocita 60
			// and Potenza 0.5 it is half of 9.81+flap (before the level-flight 0.9). It reaches
			// full at Velocita 84 or at full power.
			if(Velocita<StallSpeed*1.4f)
			{
				Portanza=(9.81f+CoefficientePortanzaFlap)*(1-(1-Potenza)*(1-((Velocita-StallSpeed)/(StallSpeed*.4f))))*(1-FattoreCosenoDiR*0.1f);
			}
			else
			{
				Portanza=9.81f+CoefficientePortanzaFlap;
			}
			Portanza-=10*AirBrake;
			// The guard keeps the 10000/|Velocita| term from growing without bound near zero
			// speed.
			if(Velocita>0.1f)
			{
				Resistenza=Velocita*Velocita*CoefficienteResistenzaEvetNos*0.2f+10000/Mathf.Abs(Velocita);
			}
			else
			{
				Resistenza=0;
			}
			float pWoC;
			if(Altitude<AltTang)
			{
				pWoC=Potenza*(.8f+.2f*(Altitude/AltTang));
			}
			else
			{
				pWoC=Potenza*(1-((Altitude-AltTang)/6000));
			}
			Accelerazione = (((MaxPower*pWoC)-Resistenza)/rigidbody.mass);	
			// Adds gravity along the flight path. The projection gives |sin pitch|, and times sin
			// pitch this keeps the sign. Pitch 30 (nose down) adds 2.45; pitch 330 takes 2.45
			// away.
			float Cy = Vector3.Project (Vector3.down.normalized, transform.forward.normalized).magnitude * Mathf.Sin (transform.eulerAngles.x * Mathf.Deg2Rad);
			Accelerazione+=Cy*9.81f;
			// Wind moves the transform directly instead of through forces; near the ground only a
			// tenth is used.
			if(Altitude>10)
				windTo=wind;
			else
				windTo=wind/10;
			windCurrent=Vector3.Lerp(windCurrent,windTo,Time.deltaTime);
			transform.position+= windCurrent*Time.deltaTime;
			
			rigidbody.AddRelativeForce(0,0,Accelerazione,ForceMode.Acceleration);
			// Swings the velocity onto the nose with weight LowPassFilterFactorTarget·10, which is
			// full alignment at a target of 0.1. Lift is added on the world up axis, and Velocita
			// is kept as the forward component.
			rigidbody.velocity=Vector3.Lerp(rigidbody.velocity,transform.forward*rigidbody.velocity.magnitude,LowPassFilterFactorTarget*10);
			rigidbody.AddForce(0,Portanza,0,ForceMode.Acceleration);
			Velocita=Vector3.Project(rigidbody.velocity,transform.forward).magnitude;
			// Falling below StallSpeed above altitude 20 starts a stall with the alarm. Below 20
			// speed at any height it starts one silently.
			if(Velocita<StallSpeed && Altitude>20)
			{
				rigidbody.drag=.05f;
				stalloTime=0;
				Stallo=true;
				if(!goAudioAlarm.audio.isPlaying)
					goAudioAlarm.audio.Play();
			}
			else if(Velocita<20)
			{
				rigidbody.drag=.05f;
				stalloTime=0;
				Stallo=true;
			}
		}
		else
		{
			rigidbody.drag=Mathf.Lerp(rigidbody.drag,.05f,Time.deltaTime);
			rigidbody.angularDrag=Mathf.Lerp(rigidbody.angularDrag,2,Time.deltaTime);
			Velocita=Vector3.Project(rigidbody.velocity,transform.forward).magnitude;
			// Velocita counts as 0 when the body moves more than 90° away from the nose, so flying
			// backwards cannot end the stall.
			if(Vector3.Angle(transform.forward,rigidbody.velocity)>90)
			{
				Velocita = 0;
			}
			// Recovery needs StallSpeed+5. The filter is resynced so control resumes smoothly from
			// the attitude reached in the stall.
			if(Velocita>StallSpeed+5)
			{
				LowPassFilterFactor=0.001f;
				lowPassValueq = Quaternion.Euler(transform.eulerAngles);
				TempRot.y = transform.eulerAngles.y;
				Stallo=false;
				
				goAudioAlarm.audio.Stop();
			}
			else
			{
				stalloTime+=Time.deltaTime;
				LowPassFilterFactor=.02f;
				// During the first second of a stall, a world-axis torque of 60000 about x and
				// 20000 about z fades linearly; at 0.5 s it is 30000 and 10000.
				if(stalloTime<1)
				{
					rigidbody.AddTorque(60000*(1-stalloTime) ,0 ,20000*(1-stalloTime));
				}
				float pWoC;
				if(Altitude<AltTang)
				{
					pWoC=Potenza*(.8f+.2f*(Altitude/AltTang));
				}
				else
				{
					pWoC=Potenza*(1-((Altitude-AltTang)/6000));
				}
				Accelerazione = (((MaxPower*pWoC))/rigidbody.mass);
				rigidbody.AddRelativeForce(0,0,Accelerazione,ForceMode.Acceleration);
				// The velocity keeps its size but turns toward the nose by
				// LowPassFilterFactorTarget·0.01. That is zero whenever Velocita was below
				// StallSpeed at the top of this call.
				rigidbody.velocity = rigidbody.velocity.magnitude*Vector3.Lerp(rigidbody.velocity.normalized,transform.forward,LowPassFilterFactorTarget*.01f);
				Portanza=0;
			}
		}
	}
	
	/// <summary>
	/// Repeat calls are ignored once hooked. A SpringJoint to the rigidbody of the object named
	/// cavo plus the number is made only when none exists yet; an existing joint is kept as it is.
	/// </summary>
	public virtual void AgganciatoCavo(int wireNumber)
	{
		if(Agganciato)
			return;
		rigidbody.drag=.3f;
		rigidbody.angularDrag=2;
		SpringJoint SJ= gameObject.GetComponent(typeof(SpringJoint)) as SpringJoint;
		if(SJ==null)
		{
			SJ=gameObject.AddComponent<SpringJoint>();
			SJ.connectedBody=GameObject.Find("cavo"+wireNumber.ToString()).GetComponent<Rigidbody>();
			SJ.anchor=new Vector3(0,-2,-8);
			SJ.spring=2000;
			SJ.damper=2000;
			SJ.maxDistance=40;
		}
		Agganciato=true;
		WireNumber=wireNumber;

	}
	/// <summary>
	/// Classifies a contact by exact, case-sensitive collider name. Radar-tagged colliders are
	/// ignored, AircraftOver replaces the collider when set, and any name containing terrain in any
	/// case becomes terrain.
	/// </summary>
	public void Atterraggio(Collider collider)
	{
		if (collider.tag == "Radar")
			return;
		string ColliderName = collider.name;
		if(AircraftOver!=null)
		{
			collider = AircraftOver;
			ColliderName = AircraftOver.name;
		}
		if (ColliderName.ToLower().Contains ("terrain")) {
			ColliderName="terrain";	
		}
		switch(Stato)
		{
		case eAereoState.INVOLO:
			switch(ColliderName)
			{
			case "terrain":
			case "street":
			case "over_runway": //se atterro in velocita tambor
				// Too fast along the ground or down the vertical means Collisione. Otherwise the
				// parent object's name is kept as AtterratoIn, and UpdateAtterraggio finishes on
				// the next step.
				if(Velocita>MaxLandingSpeed || Vector3.Project(Velocity,Vector3.down).magnitude>MaxVerticalLandingSpeed)
					Collisione(ColliderName);
				else
				{
					if(collider!=null && collider.transform.parent!=null)
					{
						AtterratoIn=collider.transform.parent.gameObject.name;
					} else {
						AtterratoIn=string.Empty;	
					}
					Debug.Log(AtterratoIn);
					Stato=eAereoState.ATTERRAGGIO;
				}
				break;
			case "ponte":
			case "over_ponte":
				// The deck counts only once all three wheels report touching the same collider
				// name; until then the contact does nothing. A good arrival parents the aircraft
				// to the deck's parent.
				if(goWheelFront.GetComponent<Wheel>().Touched &&
						(goWheelRight.GetComponent<Wheel>().Touched &&
						goWheelLeft.GetComponent<Wheel>().Touched)
				&& goWheelFront.GetComponent<Wheel>().ColliderName == goWheelRight.GetComponent<Wheel>().ColliderName 
				&& goWheelLeft.GetComponent<Wheel>().ColliderName == goWheelRight.GetComponent<Wheel>().ColliderName
	            )
				{
					if(collider!=null && collider.transform.parent!=null)
					{
						AtterratoIn=collider.transform.parent.gameObject.name;
					} else {
						AtterratoIn=string.Empty;	
					}
					Debug.Log(AtterratoIn);
					//Arresto
					if(Velocita>MaxCarrierLandingSpeed || Vector3.Project(Velocity,Vector3.down).magnitude>MaxVerticalLandingSpeed)
						Collisione(ColliderName);
					else
					{
						transform.parent=collider.transform.parent;
						Stato=eAereoState.APPONTAGGIO;
					}
				}	
				break;
			case "streettaxi":
			case "over_stradahangar":
			case "over_street":
			case "over_stradaext":
				// On taxi surfaces, excess speed is a ground collision instead of Collisione.
				// Without a parent, AtterratoIn falls back to the surface name.
				if(Velocita>MaxTaxiSpeed || Vector3.Project(Velocity,Vector3.down).magnitude>MaxVerticalLandingSpeed)
				{
					CollisioneTerra("Ground");
				}
				else
				{
					if(collider!=null && collider.transform.parent!=null)
					{
						AtterratoIn=collider.transform.parent.gameObject.name;
					} else {
						AtterratoIn=ColliderName;	
					}
					Debug.Log(AtterratoIn);
					Stato=eAereoState.ATTERRAGGIO;
				}
				break;
			case "over_Ocean":
				// A water arrival within limits only changes state; the gear check happens in
				// UpdateAmmaraggio.
				if(Velocita>MaxWaterLandingSpeed || Vector3.Project(Velocity,Vector3.down).magnitude>MaxVerticalLandingSpeed)
					Collisione(collider.name);
				else
				{
					Stato=eAereoState.AMMARAGGIO;
				}
				break;
			default:
				// An unknown surface in flight splits at speed 30: above it is Collisione, at or
				// below it CollisioneTerra.
				if(Velocita>30)
					Collisione(ColliderName);
				else
					CollisioneTerra(ColliderName);
				break;
			}
			break;
		case eAereoState.ATERRA:
		case eAereoState.INPONTE:
		case eAereoState.APPONTATO:
		case eAereoState.ATTERRATOBASE:
		case eAereoState.ATTERRATOHANGAR:
			switch(ColliderName)
			{
			// On the ground, stopping under 2 on the runway or street parks the aircraft, faster
			// than MaxTaxiSpeed crashes it, and anything else is ATERRA. Each recognised contact
			// raises wheelTouches, which UpdateTerra and UpdatePonte use to detect liftoff.
			case "over_runway":
				if(Level.ActiveLevel.ActiveAircraft.Velocita<2)
				{
					Stato=eAereoState.ATTERRATOBASE;
				}
				else
				{
					Stato=eAereoState.ATERRA;
				}
				wheelTouches++;
				break;
			case "over_stradahangar":
				if(Level.ActiveLevel.ActiveAircraft.Velocita<2)
				{
					Stato=eAereoState.ATTERRATOHANGAR;
				}
				else if(Level.ActiveLevel.ActiveAircraft.Velocita>Level.ActiveLevel.ActiveAircraft.MaxTaxiSpeed)
				{
					CollisioneTerra("Ground");
				}
				else
				{
					Stato=eAereoState.ATERRA;
				}
				wheelTouches++;
				break;
			case "over_street":
				if(Level.ActiveLevel.ActiveAircraft.Velocita<2)
				{
					Stato=eAereoState.ATTERRATOBASE;
				}
				else if(Level.ActiveLevel.ActiveAircraft.Velocita>Level.ActiveLevel.ActiveAircraft.MaxTaxiSpeed)
				{
					CollisioneTerra("Ground");
				}
				else
				{
					Stato=eAereoState.ATERRA;
				}
				wheelTouches++;
				break;
			case "terrain":
			case "street":
			case "ponte":
			case "over_ponte":
				wheelTouches++;
				break;
			default:
				Debug.Log (ColliderName);
				if(Stato!=eAereoState.ESPLOSO && Stato!=eAereoState.COLLISIONETERRA)
				{
					if(Velocita>30)
						Collisione(ColliderName);
					else
						CollisioneTerra(ColliderName);
				}
				break;
			}
			break;
		default:
			// In other states the over_ surfaces are ignored here, over_ponte included, even
			// though the ground branch counts it. Plain surfaces count as wheel contact, and
			// unknown ones crash unless the aircraft is already a wreck.
			switch(ColliderName)
			{
			case "over_runway":
			case "over_stradahangar":
			case "over_street":
			case "over_ponte":
			case "over_stradaext":
				break;
			case "terrain":
			case "street":
			case "ponte":
				wheelTouches++;
				break;
			default:
				Debug.Log (ColliderName);
				if(Stato!=eAereoState.ESPLOSO && Stato!=eAereoState.COLLISIONETERRA)
				{
					if(Velocita>30)
						Collisione(ColliderName);
					else
						CollisioneTerra(ColliderName);
				}
				break;
			}
			break;
		}
	}
	protected void UpdateAtterraggio()
	{
		// Any gear state other than DOWN, in transit included, turns the touchdown into a crash.
		// Otherwise the state becomes ATERRA with heavy drag, the 0.3 s contact window opens, and
		// both landing speeds go to the level.
		if(LandingGearState!=eGearState.DOWN)
		{
			Collisione(string.Empty);
		}
		else
		{
			goAudioSkid.audio.Play();
			Stallo=false;
			goAudioAlarm.audio.Stop();
			wheelTouchesTimeLeft=.3f;
			Stato=eAereoState.ATERRA;
			rigidbody.drag=3;
			rigidbody.angularDrag=3;
			Level.ActiveLevel.LandingSpeed=Velocita;
			Level.ActiveLevel.LandingVerticalSpeed=Vector3.Project(Velocity,Vector3.down).magnitude;
		}
	}
	
	/// <summary>
	/// The deck version skips the gear check and goes to INPONTE with the same drag, window and
	/// recorded speeds.
	/// </summary>
	protected virtual void UpdateAppontaggio()
	{
		goAudioSkid.audio.Play();
		Stallo=false;
		goAudioAlarm.audio.Stop();
		wheelTouchesTimeLeft=.3f;
		Stato=eAereoState.INPONTE;
		rigidbody.drag=3;
		rigidbody.angularDrag=3;
		Level.ActiveLevel.LandingSpeed=Velocita;
		Level.ActiveLevel.LandingVerticalSpeed=Vector3.Project(Velocity,Vector3.down).magnitude;
	}
	protected virtual void UpdateAmmaraggio()
	{
		// Water landings need the gear fully UP. The body takes the measured Velocity and light
		// drag for INMARE.
		if(LandingGearState!=eGearState.UP ) 
		{
			Collisione(string.Empty);
		}
		else
		{
			Stallo=false;
			goAudioAlarm.audio.Stop();
			wheelTouchesTimeLeft=.3f;
			rigidbody.velocity=new Vector3(Velocity.x,Velocity.y,Velocity.z);
			Stato=eAereoState.INMARE;
			rigidbody.drag=.1f;
			rigidbody.angularDrag=2;
		}
	}

	/// <summary>
	/// Moves a parked deck aircraft on to launch-ready during play and clears its hook flag.
	/// </summary>
	protected void UpdateAppontato()
	{
		if(Master.GameState==eGameState.PLAYING)
		{
			Agganciato=false;
			SetLancioPronto();
		}
	}
	/// <summary>
	/// A kinematic body ignores forces, so while parented it stays where the ship carries it.
	/// timeStopLeft is reloaded to 1.7.
	/// </summary>
	public void SetLancioPronto()
	{
		HookEnabled = false;
		Velocita=0;
		Stato=eAereoState.LANCIOPRONTO;
		rigidbody.isKinematic=true;
		rigidbody.Sleep ();
		timeStopLeft=1.7f;
	}
	protected void UpdateTerra()
	{
		Stallo=false;
		// On the ground this uses the previous step's Velocita. It gives 0.02 at StallSpeed, 0.04
		// at StableFlight, and -0.01 at standstill when StallSpeed is 60 and StableFlight 100.
		LowPassFilterFactorTarget=.02f + ((Velocita-StallSpeed)/(StableFlight-StallSpeed))*.02f;
		// Velocita is refreshed only after the target above has used last step's value.
		Velocita=Vector3.Project(rigidbody.velocity,transform.forward).magnitude;
		// Every 0.3 s window must see at least one wheel contact from Atterraggio. An empty
		// window, when not hooked and during play, means liftoff: UpdateDecollo runs and the rest
		// of this step is skipped.
		if(wheelTouchesTimeLeft<0)
		{
			if(wheelTouches==0 && !Agganciato && Master.GameState==eGameState.PLAYING)
			{
				UpdateDecollo();
				return;
			}
			
			wheelTouchesTimeLeft=.3f;
			wheelTouches=0;
		}
		else
		{
			wheelTouchesTimeLeft-=Time.deltaTime;
		}
		// Suspension gets a random bump of at most 0.03, scaled by drift and by speed. The speed
		// factor is 0 at rest, 0.5 at half StallSpeed and 1 at or above StallSpeed.
		wheelFront.suspensionDistance=0.2f+Mathf.Min(0.03f,Mathf.Abs(deltaYY)*UnityEngine.Random.value*(1-Mathf.Max(0,(StallSpeed-Velocita)/StallSpeed)));
		wheelLeft.suspensionDistance=0.2f+Mathf.Min(0.03f,Mathf.Abs(deltaYY)*UnityEngine.Random.value*(1-Mathf.Max(0,(StallSpeed-Velocita)/StallSpeed)));
		wheelRight.suspensionDistance=0.2f+Mathf.Min(0.03f,Mathf.Abs(deltaYY)*UnityEngine.Random.value*(1-Mathf.Max(0,(StallSpeed-Velocita)/StallSpeed)));

		if(Master.InputKeyboard && ! Master.RemoteControlled)
		{
			// Keyboard steering adds up to 45° of extra lock as speed drops below StallSpeed. On
			// the tilt path, YawNoSens 45 gives -25° at rest and -5° at or above StallSpeed.
			wheelFront.steerAngle=AsseH*(2+45*Mathf.Max(0,Easing.EaseIn((StallSpeed-Velocita)/StallSpeed,EasingType.Cubic)));
		}
		else
		{
			wheelFront.steerAngle=-InputManager.ActiveInputManager.YawNoSens/90*(10+Mathf.Max(0,40*(StallSpeed-Velocita)/StallSpeed));
		}
		if(goWheelMeshFront!=null)
		{
			// The wheel mesh turns by half the steering angle.
			goWheelMeshFront.transform.localEulerAngles=new Vector3(goWheelMeshFront.transform.localEulerAngles.x, wheelFront.steerAngle/2 , goWheelMeshFront.transform.localEulerAngles.z);
		}
		float FattoreCosenoDiR=Mathf.Cos(transform.eulerAngles.x*Mathf.Deg2Rad)*Mathf.Cos(transform.eulerAngles.z*Mathf.Deg2Rad);
		float CoefficienteResistenzaEvetNos = CoefficienteAerodinamica;
		if(Velocita<StallSpeed*1.4f)
		{
			// Ground lift starts at half of base at StallSpeed and reaches full at 1.4×StallSpeed.
			// Pitch adds (1-cos)·700, capped at 9: 5° adds about 2.66, and 10° already hits the
			// cap.
			Portanza=(9.7f+CoefficientePortanzaFlap)*(0.5f+((Velocita-StallSpeed)/(StallSpeed*.4f))*0.5f)*(1-FattoreCosenoDiR*0.1f)+Mathf.Min((1f-Mathf.Cos(transform.eulerAngles.x*Mathf.Deg2Rad))*700,9f);
		}
		else
		{
			Portanza=9.7f+CoefficientePortanzaFlap+Mathf.Min((1f-Mathf.Cos(transform.eulerAngles.x*Mathf.Deg2Rad))*700,9f);
		}
		if(Velocita>0.1f)
		{
			Resistenza=Velocita*Velocita*CoefficienteResistenzaEvetNos*0.2f+2000/Mathf.Abs(Velocita);
		}
		else
		{
			Resistenza=0;
		}
		Portanza-=5*AirBrake;
		// Wheel brakes scale with the airbrake, 1500 per unit; ground thrust ignores altitude.
		wheelFront.brakeTorque=1500*AirBrake;
		wheelLeft.brakeTorque=1500*AirBrake;
		wheelRight.brakeTorque=1500*AirBrake;
		Accelerazione = ((MaxPower*Potenza)-Resistenza)/rigidbody.mass;	

		rigidbody.AddRelativeForce(0,0,Accelerazione,ForceMode.Acceleration);
		
		// Lift is applied only above half power.
		if(Potenza>0.5f)
			rigidbody.AddForce(0,Portanza,0,ForceMode.Acceleration);
		
		float VerticalStabilizerCoeff = Easing.EaseIn(1- Mathf.Max(0,(StallSpeed-Velocita)/StallSpeed),EasingType.Cubic);
		
		// Drag grows with speed squared, clamped to 0.01..0.2: speed 50 gives 0.033, and 150 hits
		// the 0.2 cap.
		rigidbody.drag=Mathf.Clamp(Velocita*Velocita/75000,0.01f,0.2f);
		
		// Pitch torque ignores mass. Positive input acts only while pitch reads above 180. Zero or
		// negative input acts only within pitch 354..5. The tilt path scales Pitch/20 to ±1, so 10
		// gives 0.5.
		if(Master.InputKeyboard && ! Master.RemoteControlled)
		{
			if(AsseV>0)
			{
				if(transform.localEulerAngles.x>180)
				{
					rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*AsseV*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
				}
			}
			else
			{
				if(transform.localEulerAngles.x>354 || transform.localEulerAngles.x<5)
				{
					rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*AsseV*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
				}
			}
		}
		else
		{
			if(InputManager.ActiveInputManager.Pitch>0)
			{
				if(transform.localEulerAngles.x>180)
				{
					rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*Mathf.Clamp(InputManager.ActiveInputManager.Pitch/20,-1,1)*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
				}
			}
			else
			{
				if(transform.localEulerAngles.x>354 || transform.localEulerAngles.x<5)
				{
					rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*Mathf.Clamp(InputManager.ActiveInputManager.Pitch/20,-1,1)*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
				}
			}
		}
	}
	
	/// <summary>
	/// Deck counterpart of UpdateTerra, with the same liftoff window and steering.
	/// </summary>
	protected void UpdatePonte()
	{
		Stallo=false;
		LowPassFilterFactorTarget=.02f + ((Velocita-StallSpeed)/(StableFlight-StallSpeed))*.02f;
		Velocita=Vector3.Project(rigidbody.velocity,transform.forward).magnitude;
		if(wheelTouchesTimeLeft<0)
		{
			if(wheelTouches==0 && !Agganciato && Master.GameState==eGameState.PLAYING)
			{
				UpdateDecollo();
				return;
			}
			
			wheelTouchesTimeLeft=.3f;
			wheelTouches=0;
		}
		else
		{
			wheelTouchesTimeLeft-=Time.deltaTime;
		}
		if(Master.InputKeyboard && ! Master.RemoteControlled)
		{
			wheelFront.steerAngle=AsseH*(2+45*Mathf.Max(0,Easing.EaseIn((StallSpeed-Velocita)/StallSpeed,EasingType.Cubic)));
		}
		else
		{
			wheelFront.steerAngle=-InputManager.ActiveInputManager.YawNoSens/90*(10+Mathf.Max(0,40*(StallSpeed-Velocita)/StallSpeed));
		}
		goWheelMeshFront.transform.localEulerAngles=new Vector3(goWheelMeshFront.transform.localEulerAngles.x, wheelFront.steerAngle/2 , goWheelMeshFront.transform.localEulerAngles.z);
		// Within 2 of the carrier's velocity, the aircraft is braked hard and its spring joint
		// removed. It is then parented to the ship, snapped to DeckHeight and parked, and this
		// step ends.
		if ((goCarrier.rigidbody.velocity-rigidbody.velocity).magnitude<2)
		{
			wheelFront.brakeTorque=20000;
			wheelLeft.brakeTorque=20000;
			wheelRight.brakeTorque=20000;
			rigidbody.drag=5;
			rigidbody.angularDrag=7;
			SpringJoint SJ= gameObject.GetComponent<SpringJoint>();
			if(SJ!=null)
				Destroy(SJ);
			transform.parent=goCarrierShip.transform;
			transform.localPosition=new Vector3(transform.localPosition.x, goCarrier.GetComponent<Carrier>().DeckHeight,transform.localPosition.z);	
			Stato=eAereoState.APPONTATO;
			return;
		}
		if(!Agganciato)
		{
			float FattoreCosenoDiR=Mathf.Cos(transform.eulerAngles.x*Mathf.Deg2Rad)*Mathf.Cos(transform.eulerAngles.z*Mathf.Deg2Rad);
			float CoefficienteResistenzaEvetNos = CoefficienteAerodinamica;
			if(Velocita<StallSpeed*1.4f)
			{
				Portanza=(9.7f+CoefficientePortanzaFlap)*(0.5f+((Velocita-StallSpeed)/(StallSpeed*.4f))*0.5f)*(1-FattoreCosenoDiR*0.1f)+Mathf.Min((1f-Mathf.Cos(transform.eulerAngles.x*Mathf.Deg2Rad))*700,9f);
			}
			else
			{
				Portanza=9.7f+CoefficientePortanzaFlap+Mathf.Min((1f-Mathf.Cos(transform.eulerAngles.x*Mathf.Deg2Rad))*700,9f);
			}
			if(Velocita>0.1f)
			{
				Resistenza=Velocita*Velocita*CoefficienteResistenzaEvetNos*0.2f+2000/Mathf.Abs(Velocita);
			}
			else
			{
				Resistenza=0;
			}
			Portanza-=5*AirBrake;
			// An unhooked deck run uses the ground model with a tenth of the brake torque and a
			// quartic ease on the pitch torque.
			wheelFront.brakeTorque=150*AirBrake;
			wheelLeft.brakeTorque=150*AirBrake;
			wheelRight.brakeTorque=150*AirBrake;
			Accelerazione = ((MaxPower*Potenza)-Resistenza)/rigidbody.mass;
			
			rigidbody.AddRelativeForce(0,0,Accelerazione,ForceMode.Acceleration);
			
			if(Potenza>0.5f)
				rigidbody.AddForce(0,Portanza,0,ForceMode.Acceleration);
			
			float VerticalStabilizerCoeff = Easing.EaseIn(1- Mathf.Max(0,(StallSpeed-Velocita)/StallSpeed),EasingType.Quartic);
			
			rigidbody.drag=Mathf.Clamp(Velocita*Velocita/75000,0.01f,0.2f);
			
			if(Master.InputKeyboard && ! Master.RemoteControlled)
			{
				if(AsseV>0)
				{
					if(transform.localEulerAngles.x>180)
					{
						rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*AsseV*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
					}
				}
				else
				{
					if(transform.localEulerAngles.x>354 || transform.localEulerAngles.x<5)
					{
						rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*AsseV*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
					}
				}
			}
			else
			{
				if(InputManager.ActiveInputManager.Pitch>0)
				{
					if(transform.localEulerAngles.x>180)
					{
						rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*Mathf.Clamp(InputManager.ActiveInputManager.Pitch/20,-1,1)*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
					}
				}
				else
				{
					if(transform.localEulerAngles.x>354 || transform.localEulerAngles.x<5)
					{
						rigidbody.AddRelativeTorque(Time.deltaTime*VerticalStabilizerCoeff*Mathf.Clamp(InputManager.ActiveInputManager.Pitch/20,-1,1)*TakeOffTorque, 0, 0, ForceMode.VelocityChange);
					}
				}
			}
		}
		else
		{
			// A hooked aircraft parks after timeStopLeft runs out, in the same way as the
			// slow-speed case above.
			timeStopLeft-=Time.deltaTime;
			if(timeStopLeft<0)
			{
				SpringJoint SJ= gameObject.GetComponent<SpringJoint>();
				if(SJ!=null)
					Destroy(SJ);
				transform.parent=goCarrierShip.transform;
				transform.localPosition=new Vector3(transform.localPosition.x, goCarrier.GetComponent<Carrier>().DeckHeight,transform.localPosition.z);	
				Stato=eAereoState.APPONTATO;
			}
		}
	}
	

	
	/// <summary>
	/// Starts the stroke from the carrier's forward speed with zero catapult speed. The body is
	/// kinematic so that only the transform moves it, and the stroke lasts 3.3 s.
	/// </summary>
	public void Lancio()
	{
		Level.ActiveLevel.ActiveCarrier.GetComponent<Carrier>().Launch();
		Velocita=Vector3.Project(Level.ActiveLevel.ActiveCarrier.rigidbody.velocity,transform.forward).magnitude;
		velocitaLancio=0;
		rigidbody.isKinematic=true;
		Stato=eAereoState.LANCIO;
		lancioTime=3.3f;
		if(goSmokeLaunch!=null)
		{
			goSmokeLaunch.particleEmitter.emit=true;
		}
	}
	/// <summary>
	/// During the stroke the aircraft slides along its nose, gaining CatapultAccel·dt each step;
	/// CatapultAccel 20 adds about 66 by the end. At the end it is released with the measured
	/// Velocity, made dynamic before that velocity is set, and flown for one UpdateVolo in the same
	/// step.
	/// </summary>
	protected void UpdateLancio()
	{
		if(lancioTime<=0)
		{
			transform.Translate(0,0,velocitaLancio*Time.deltaTime);
			transform.parent=null;
			Velocita=Velocity.magnitude;
			if(goSmokeLaunch!=null)
			{
				goSmokeLaunch.particleEmitter.emit=false;
			}
			Stato=eAereoState.INVOLO;
			rigidbody.isKinematic=false;
			rigidbody.drag=0;
			rigidbody.angularDrag=.5f;
			rigidbody.velocity=Velocity;
			LowPassFilterFactor=0.001f;
			lowPassValueq = Quaternion.Euler(transform.eulerAngles);
			TempRot.y = transform.eulerAngles.y;
			Level.ActiveLevel.Shake();
			UpdateVolo();
		}
		else
		{
			velocitaLancio+=goCarrier.GetComponent<Carrier>().CatapultAccel*Time.deltaTime;
			rigidbody.isKinematic=true;
			transform.Translate(0,0,velocitaLancio*Time.deltaTime);
			Velocita=(Vector3.Project(Level.ActiveLevel.ActiveCarrier.rigidbody.velocity,transform.forward).magnitude)+velocitaLancio;
			lancioTime-=Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Pausing stops skid, turbine and gun sound, and records which of gear, explosion and crash
	/// were playing before pausing them. Resuming restarts the turbine unless the aircraft
	/// exploded, and plays only the recorded sounds.
	/// </summary>
	public void ReplayPauseChanged(bool ReplayPaused)
	{
		if(ReplayPaused)
		{
			goAudioSkid.audio.Stop();
			goAudioTurbina.audio.Stop();
			audioGearPlaying=goAudioGear.audio.isPlaying;
			audioExplosionPlaying=goAudioExplosion.audio.isPlaying;
			audioCrashPlaying=goAudioCrash.audio.isPlaying;
			goAudioGear.audio.Pause();
			goAudioExplosion.audio.Pause();
			goAudioCrash.audio.Pause();
			MachineGun.audio.Stop();
		}
		else
		{
			if(Stato!=eAereoState.ESPLOSO) goAudioTurbina.audio.Play();
			if(audioGearPlaying)
				goAudioGear.audio.Play();
			if(audioExplosionPlaying)
				goAudioExplosion.audio.Play();
			if(audioCrashPlaying)
				goAudioCrash.audio.Play();
		}
	}
	
	/// <summary>
	/// Moves the transform directly: forward at Velocita, with the gust offsets divided by 8 as a
	/// per-step sideways and vertical drift.
	/// </summary>
	protected void UpdateRefueling()
	{
		transform.Translate (deltaX/8,deltaY/8,Velocita*Time.deltaTime);
	}

	public override void SetReplayFrame(ObjectFrame Frame)
	{		
        // Velocity is measured against real time since the previous frame and passed to the ocean
        // before the position is overwritten.
        ObjectFrameAircraft aircraftFrame = Frame as ObjectFrameAircraft;
		localDeltaTime = Time.realtimeSinceStartup-this.lastTime;
		lastTime = Time.realtimeSinceStartup;
		Velocity=(aircraftFrame.Position-transform.position)/localDeltaTime;
		Velocita=Velocity.magnitude;
		Level.ActiveLevel.Ocean.GetComponent<CyvavanWater>().ReplayUpdate(Velocity,localDeltaTime);
		transform.position=aircraftFrame.Position;
		transform.eulerAngles=aircraftFrame.EulerAngles;
		Agganciato=aircraftFrame.Agganciato;
		// Crash and skid effects fire only when the recorded state changes, so they are not
		// retriggered on each frame.
		if(Stato!=aircraftFrame.StatoAereo)
		{
			Stato=aircraftFrame.StatoAereo;
			switch(Stato)
			{
			case eAereoState.ATERRA:
				goAudioSkid.audio.Play();
				break;
			case eAereoState.ESPLOSO:
				this.Collisione(string.Empty);
				break;
			case eAereoState.COLLISIONETERRA:
				CollisioneTerra("Ground");
				break;
			}
		}
		if(Stato!=eAereoState.ESPLOSO && Stato!=eAereoState.COLLISIONETERRA)
		{
			SetFlaps(aircraftFrame.Flaps);
			SetPotenza(aircraftFrame.Potenza);
			AirBrake=aircraftFrame.Airbrake;
			AsseH=aircraftFrame.AsseH;
			AsseV=aircraftFrame.AsseV;
			transform.position=aircraftFrame.Position;
			transform.eulerAngles=aircraftFrame.EulerAngles;
			HookEnabled=aircraftFrame.HookVisible;
			RefuelEnabled=aircraftFrame.RefuelVisible;
			Vertical=aircraftFrame.Vertical;
			
			SetTail();
			if(Stato==eAereoState.LANCIO)
			{
				if(goSmokeLaunch!=null)
				{
					if(goSmokeLaunch.particleEmitter.emit==false)
						goSmokeLaunch.particleEmitter.emit=true;
				}
			}
			else
			{
				if(goSmokeLaunch!=null)
				{
					if(goSmokeLaunch.particleEmitter.emit==true)
						goSmokeLaunch.particleEmitter.emit=false;
				}
			}
			
			SetAirbrake();
			if(Potenza>0.9f)
			{
				if(goBurnDx!=null) 
				{
					goBurnDx.transform.localScale=new Vector3(UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f),1.5f,UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f));
					goBurnDx.transform.Rotate(new Vector3(0,UnityEngine.Random.Range(0,360),0));
				}
				if(goBurnSx!=null)
				{
					goBurnSx.transform.localScale=new Vector3(UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f),1.5f,UnityEngine.Random.Range(BurnsLenght,BurnsLenght+0.05f));
					goBurnSx.transform.Rotate(new Vector3(0,UnityEngine.Random.Range(0,360),0));
				}
			}
            // Gear moves start only when the local gear is not already headed that way. The UP
            // check must run before LandingGearState is overwritten, since it compares against the
            // old state.
            if (aircraftFrame.GearState == eGearState.TODOWN || aircraftFrame.GearState == eGearState.DOWN)
			{
				if(LandingGearState!=eGearState.DOWN && LandingGearState!=eGearState.TODOWN)
				{
					SetLandingGearDown();
				}
			}
            if (aircraftFrame.GearState == eGearState.TOUP || aircraftFrame.GearState == eGearState.UP)
			{
				if(LandingGearState!=eGearState.UP && LandingGearState!=eGearState.TOUP)
				{
					SetLandingGearUp();
				}
			}
            if (aircraftFrame.GearState == eGearState.UP && LandingGearState != eGearState.UP)
			{
				HideLandingGears();
			}
            LandingGearState = aircraftFrame.GearState;
			SetWings(aircraftFrame.WingsAngle ); 
		}
		else
		{
			// For a wreck, the splash follows the same rules as in FixedUpdate, using the replayed
			// Velocita.
			if(goSplash.particleEmitter.emit==true)
			{
				goSplash.particleEmitter.transform.position=new Vector3(transform.position.x,0,transform.position.z);
				
				if(Velocita<2 || transform.position.y>0)
				{
					goSplash.particleEmitter.emit=false;
				}
			}
			else
			{
				if(Velocita>2)
				{
					if(transform.position.y<=0)
					{
						goSplash.particleEmitter.transform.position=new Vector3(transform.position.x,0,transform.position.z);
						goSplash.particleEmitter.emit=true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds an intact aircraft at the snapshot pose. The body is kinematic and unparented,
	/// effects are cleared and sounds are stopped. The remembered-audio flags are cleared so a
	/// later resume does not replay stale sounds.
	/// </summary>
	public override void InitReplay(ObjectFrame Frame)
	{
        ObjectFrameAircraft Snapshot = Frame as ObjectFrameAircraft;
		// Joint is the base type of both FixedJoint and SpringJoint, so either kind is found; one
		// is removed per call.
		if(transform.GetComponent<Joint>()!=null)
			Destroy(transform.GetComponent<Joint>());
		Stato=Snapshot.StatoAereo;
		Agganciato=Snapshot.Agganciato;
		transform.position=Snapshot.Position;
		transform.eulerAngles=Snapshot.EulerAngles;
		SetFlaps(Snapshot.Flaps);
		SetPotenza(Snapshot.Potenza);
		goWheelFront.collider.enabled=true;
		goWheelRight.collider.enabled=true;
		goWheelLeft.collider.enabled=true;
		goModel.SetActive(true);
		goModelDestroyed.SetActive(false);
		HookEnabled=false;
		Vertical=Snapshot.Vertical;
		
		foreach(GameObject go in goEngines)
		{
			go.SetActive(true);
		}
		
		if(goBurnDx!=null) goBurnDx.SetActive(true);
		if(goBurnSx!=null) goBurnSx.SetActive(true);
		
		transform.parent=null;
		rigidbody.isKinematic=true;
		if(Snapshot != null)
		{
			HookEnabled=Snapshot.HookVisible;
			RefuelEnabled=Snapshot.RefuelVisible;
            // The gear is set through GearDown or GearUp, the calls FixedUpdate makes when a timed
            // move completes, so no transition runs.
            if (Snapshot.GearState == eGearState.DOWN || Snapshot.GearState == eGearState.TODOWN)
			{
				GearDown();
			}
            else if (Snapshot.GearState == eGearState.UP || Snapshot.GearState == eGearState.TOUP)
			{
				GearUp();
			}
			SetWings(Snapshot.WingsAngle);
		}
		
		Level.ActiveLevel.Shadow.SetActive(true);
		ParticleEmitter[] PEs= goExplosion.GetComponentsInChildren<ParticleEmitter>();
		foreach(ParticleEmitter PE in PEs)
		{
			PE.emit=false;
			PE.ClearParticles();
		}
		ParticleEmitter[] PEs2=GetComponentsInChildren<ParticleEmitter>();
		foreach(ParticleEmitter PE in PEs2)
		{
			PE.emit=false;
			PE.ClearParticles();
		}
		MeshHelper.HideMesh(goGroundCollisionOn);
		MeshHelper.ShowMesh(goGroundCollision);
		goSplash.particleEmitter.emit=false;
		goSplash.particleEmitter.ClearParticles();		
		
		goAudioCrash.audio.Stop();
		goAudioExplosion.audio.Stop();
		goAudioTurbina.audio.Stop();
		goAudioGear.audio.Stop();
		goAudioAlarm.audio.Stop();
		goAudioSkid.audio.Stop();
		audioGearPlaying=false;
		audioExplosionPlaying=false;
		audioCrashPlaying=false;
	}
	
	public override ObjectFrame RecordReplayFrame()
	{
        ObjectFrameAircraft snap = new ObjectFrameAircraft();
		// Pending events move into this frame and are cleared, so each event is recorded once.
		snap.Events=PendingReplayEvents;
		PendingReplayEvents=string.Empty;
		snap.StatoAereo=Stato;
		// Power is taken from the input manager rather than the Potenza field.
		snap.Potenza=InputManager.ActiveInputManager.Potenza;
		snap.Airbrake=AirBrake;
		snap.AsseH=AsseH;
		snap.AsseV=AsseV;
		snap.Position=transform.position;
		snap.EulerAngles=transform.eulerAngles;
		snap.Vertical=Vertical;
		snap.HookVisible=HookEnabled;
		snap.RefuelVisible=RefuelEnabled;
		snap.GearState=LandingGearState;
		snap.Agganciato=Agganciato;
		snap.WingsAngle=WingsAngle;
		snap.Flaps=Flaps;
		return snap;

	}
}
