/*
 * Drives a destroyable aircraft element both in live play and during replay playback. In live
 * mode, Start turns gravity off and shows or hides the gear objects to match LandingGearState.
 * FixedUpdate spins the rotors and flickers any active burn objects. RecordReplayFrame packs the
 * pose, gear, Stato, a burn flag and pending events into an ObjectFrameAircraft2. InitReplay
 * applies the first frame in full, and SetReplayFrame applies later frames, calling the gear, burn
 * and Failure methods only on transitions. DestroyObject turns the aircraft into a falling physics
 * body and schedules a game-over message.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections;

public class Aircraft2 : DestroyableElement  {

	public eGearState LandingGearState;
	public eAereoState Stato;

	public GameObject[] GearsGo;
	public GameObject Smoke;

	public GameObject BurnDx;
	public GameObject BurnSx;

	public Transform Rotor_Main_Speed;
	public Transform Rotor_Tail_Speed;
	/// <summary>
	/// Seconds between the two latest SetReplayFrame calls, taken from Time.timeSinceLevelLoad;
	/// lastTime starts at 0, so the first value equals the time since level load.
	/// </summary>
	protected float localDeltaTime ;
	private float lastTime =0;

    protected override void Start()
    {
		
		base.Start();

        // Live setup runs only outside replay; in replay, the frames drive the transform, gear and
        // Stato instead.
        if (!Master.Replay)
        {
			
			// Gravity stays off while flying; DestroyObject turns it back on when the aircraft is
			// destroyed.
			rigidbody.useGravity = false;
			
			switch(LandingGearState){
				
				case eGearState.TODOWN:
				case eGearState.DOWN:
					foreach(GameObject g in GearsGo){
						g.SetActive(true);
					}
					break;
				case eGearState.TOUP:
				case eGearState.UP:

					foreach(GameObject g in GearsGo){
						g.SetActive(false);
					}
					break;
				
			}

			Stato = eAereoState.INVOLO;
		
		}

	}
	
	/// <summary>
	/// Hides every gear object and records UP; SetReplayFrame calls this only when the stored state
	/// differs.
	/// </summary>
	public void GearUp()
	{

		foreach (GameObject g in GearsGo)
		{
			g.SetActive(false);
		}
		
		LandingGearState = eGearState.UP;
	}

	public void GearDown()
	{
		
		foreach (GameObject g in GearsGo)
		{
			g.SetActive(true);
		}
		
		LandingGearState = eGearState.DOWN;
	}

	/// <summary>
	/// Sets Stato to ESPLOSO and plays the smoke particles if both exist; SetReplayFrame calls it
	/// only on the INVOLO to ESPLOSO change.
	/// </summary>
	public void Failure()
	{
		Stato = eAereoState.ESPLOSO;

        if (Smoke != null && Smoke. particleSystem != null)
        {
            Smoke.particleSystem.Play();
        }
	}
	
	
	public void Parachute(float Delay)
	{
		StartCoroutine(parachute(Delay));
	}
	
	/// <summary>
	/// The position is captured before waiting, so the parachute appears where the aircraft was at
	/// call time, not where it is after Delay seconds.
	/// </summary>
	public IEnumerator parachute(float Delay){
		
		Vector3 pos = transform.position;
		yield return new WaitForSeconds(Delay);
		GameObject parachute = Instantiate(Resources.Load("Elements/Parachute"), pos, Quaternion.identity) as GameObject;
	}

    public override ObjectFrame RecordReplayFrame()
    {
        ObjectFrameAircraft2 frame = new ObjectFrameAircraft2();

        //Life & Destruction
        frame.Destroyed = Destroyed;
		// Events move into this frame and are then cleared, so each pending event is stored in one
		// frame only.
		frame.Events = PendingReplayEvents;
		PendingReplayEvents = string.Empty ;

        //Burns
        if ((BurnDx != null && BurnDx.activeSelf) || (BurnSx != null && BurnSx.activeSelf))
            frame.Potenza = 100f;
        else
            frame.Potenza = 90f;

        //Movement
        frame.Position = transform.position;
        // X and Y come from the root, but roll (Z) is read from the first child's local rotation;
        // InitReplay and SetReplayFrame split it back the same way.
        frame.EulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.GetChild(0).localEulerAngles.z);
        frame.GearState = LandingGearState;
        frame.StatoAereo = Stato;

        return frame;
    }

    public void SetBurnsOn()
    {

        
        if (BurnDx != null)
        {
            BurnDx.SetActive(true);
        }

        if (BurnSx != null)
        {
            BurnSx.SetActive(true);
        }

    }

    public void SetBurnsOff()
    {

        if (BurnDx != null)
        {
            BurnDx.SetActive(false);
        }

        if (BurnSx != null)
        {
            BurnSx.SetActive(false);
        }
    }

    /// <summary>
    /// Rotors spin only while not destroyed; the rates are degrees per second scaled by
    /// Time.deltaTime, e.g. the main rotor turns 10000 * 0.02 = 200 degrees per 0.02 s step.
    /// </summary>
    public void FixedUpdate()
    {

        if (!Destroyed)
        {
            if (Rotor_Main_Speed != null)
                Rotor_Main_Speed.Rotate(new Vector3(0f, 10000f, 0f) * Time.deltaTime, Space.Self);
            if (Rotor_Tail_Speed != null)
                Rotor_Tail_Speed.Rotate(new Vector3(1500f, 0f, 0f) * Time.deltaTime, Space.Self);
        }

        //Burns
        if (BurnDx != null && BurnDx.activeSelf)
        {
            // The integer Random.Range gives 0 to 359 degrees each step, so an active burn object
            // keeps flickering.
            BurnDx.transform.localEulerAngles = new Vector3(UnityEngine.Random.Range(0, 360), 0, 0);
        }
        //Burns
        if (BurnSx != null && BurnSx.activeSelf)
        {
            BurnSx.transform.localEulerAngles = new Vector3(UnityEngine.Random.Range(0, 360), 0, 0);
        }

    }

    public override void InitReplay(ObjectFrame Frame)
    {
        base.InitReplay(Frame);

        ObjectFrameAircraft2 AircraftFrame = Frame as ObjectFrameAircraft2 ;

        transform.position = AircraftFrame.Position;

        // The root gets pitch and yaw with zero roll; the first child gets the recorded roll plus
        // a fixed 180 degree Y turn.
        transform.eulerAngles = new Vector3(AircraftFrame.EulerAngles.x, AircraftFrame.EulerAngles.y, 0f);
        transform.GetChild(0).localEulerAngles = new Vector3(0f, 180f, AircraftFrame.EulerAngles.z);

        // Potenza is 100 when either burn object was active at record time and 90 otherwise, so
        // 100 turns the burns on and any lower value turns them off.
        if (AircraftFrame.Potenza == 100f &&  BurnDx != null && BurnDx.activeSelf == false)
        {
            SetBurnsOn();
        }
        if (AircraftFrame.Potenza < 100f && BurnSx != null && BurnSx.activeSelf == true)
        {
            SetBurnsOff();
        }

        if (AircraftFrame.GearState == eGearState.DOWN)
        {
            foreach (var gearGo in GearsGo)
            {
                gearGo.SetActive(true);
            }
            LandingGearState = eGearState.DOWN;
        }
        else if (AircraftFrame.GearState == eGearState.UP)
        {
            foreach (var gearGo in GearsGo)
            {
                gearGo.SetActive(false);
            }
            LandingGearState = eGearState.UP;
        }

        // Smoke is stopped for INVOLO and played for any other state, so a replay that starts
        // mid-sequence shows the matching smoke.
        if (AircraftFrame.StatoAereo == eAereoState.INVOLO)
        {
            if (Smoke != null && Smoke.particleSystem != null)
            {
                Smoke.particleSystem.Stop ();
            }
        }
        else
        {
            if (Smoke != null && Smoke.particleSystem != null)
            {
                Smoke.particleSystem.Play();
            }
        }
        Stato = AircraftFrame.StatoAereo;

    }

    public override void SetReplayFrame(ObjectFrame Frame)
    {
        base.SetReplayFrame(Frame);
        
		ObjectFrameAircraft2 AircraftFrame = Frame as ObjectFrameAircraft2 ;

		localDeltaTime = Time.timeSinceLevelLoad - lastTime;
		lastTime = Time.timeSinceLevelLoad ;
		
        if (AircraftFrame.Potenza == 100f && BurnDx != null && BurnDx.activeSelf == false)
        {
            SetBurnsOn();
        }
        if (AircraftFrame.Potenza < 100f && BurnSx != null && BurnSx.activeSelf == true)
        {
            SetBurnsOff();
        }

        transform.position = AircraftFrame.Position;

        transform.eulerAngles = new Vector3(AircraftFrame.EulerAngles.x, AircraftFrame.EulerAngles.y, 0f);
        transform.GetChild(0).localEulerAngles = new Vector3(0f, 180f, AircraftFrame.EulerAngles.z);

        // Gear methods run only on a change, so GearsGo is not toggled every frame; afterwards
        // LandingGearState copies the frame value, including transitional states.
        if (AircraftFrame.GearState == eGearState.DOWN && LandingGearState != eGearState.DOWN)
        {
            GearDown();
        }
        if (AircraftFrame.GearState == eGearState.UP && LandingGearState != eGearState.UP)
        {
            GearUp();
        }
		
		LandingGearState  = AircraftFrame.GearState ;
		
		// Failure sets Stato to ESPLOSO, so this check fires once per replay rather than on every
		// later frame.
		if (Stato == eAereoState.INVOLO && AircraftFrame.StatoAereo == eAereoState.ESPLOSO)
        {
            Failure();
        }

    }

	
	/// <summary>
	/// Shows the destroyed visuals in place of the active ones, frees the debris rigidbodies,
	/// spawns an explosion, then lets this body fall and spin.
	/// </summary>
	protected override void DestroyObject()
	{
		
		if (rigidbody != null)
		{
			rigidbody.useGravity = false;
		}

		// With RemoveAfter set, the ActiveGameObjects stay visible.
		if (!RemoveAfter)
		{
			foreach (GameObject go in ActiveGameObjects)
			{
				go.SetActive(false);
			}
		}

		foreach (GameObject go in DestroyedGameObjects)
		{
			go.SetActive(true);
				
		}
		
		// Debris rigidbodies become non-kinematic so they react to physics and to the explosion
		// force applied below.
		foreach (GameObject go in DestroyedGameObjects)
		{
			Rigidbody [] rbs= go.GetComponentsInChildren<Rigidbody>();
			
			foreach(Rigidbody rb in rbs){
				
				rb.isKinematic = false;
			}

		}


		//Instantiate Explosion
		//************************************
		GameObject Explosion = null;
		if (!string.IsNullOrEmpty(ExplosionName))
		{
			// The prefab path is Explosions/ followed by ExplosionName, placed at the position
			// plus ExplosionOffset.
			Explosion = (GameObject)GameObject.Instantiate(Resources.Load(string.Format("Explosions/{0}", ExplosionName)), transform.position + ExplosionOffset, Quaternion.identity);
			//Explosion must move with the object 
			Explosion.transform.parent = this.transform;
		}

		//Add Explosion Force
		//************************************
		if (ExplosionForce > 0)
		{
			foreach (GameObject go in DestroyedGameObjects )
			{
				Rigidbody[] rbs= go.GetComponentsInChildren<Rigidbody>();
				
				foreach(Rigidbody rb in rbs){

					rb.AddExplosionForce(ExplosionForce, transform.position + ExplosionOffset, ExplosionRange);

				}
			}
		}
		
		//Apply force to object
		transform.parent = null;
		// Once detached from its parent and with the trajectory controller off, physics alone
		// moves the wreck.
		GetComponent<TrajectoryControllerAircraft>().enabled=false;
		rigidbody.isKinematic = false ;
		rigidbody.useGravity = true;
		// Velocity drops to a tenth (e.g. 200 becomes 20), and the drag plus a large impulse
		// torque around Y make the wreck slow down and spin as it falls.
		rigidbody.velocity = rigidbody.velocity / 10f;
		rigidbody.drag = 0.4f;
		rigidbody.angularDrag = 0.4f;
		rigidbody.AddRelativeTorque(0f, 1000000f, 0f,ForceMode.Impulse);

        // Invoked by name after 5 seconds, so the wreck falls before the level ends.
        Invoke("gameOver", 5f);

	}


    void gameOver()
    {
        // Ends the active level with a localized message looked up by key.
        Level.ActiveLevel.GameOver(Localization.Get("msg_del7destroyed"));
    }

}
