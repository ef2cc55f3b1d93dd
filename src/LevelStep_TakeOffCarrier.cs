using UnityEngine;

/// <summary>
/// Take off from the carrier: the aircraft starts on the deck ready for the catapult, and the
/// step completes once it is flying farther than Distance from the carrier.
/// </summary>
public class LevelStep_TakeOffCarrier : LevelStep
{
    public override void Init()
    {
        base.Init();
        Aircraft a = Level.ActiveLevel.ActiveAircraft;
        Carrier c = a.goCarrier.GetComponent<Carrier>();
        // On the deck of the ship, at the catapult when there is one, facing the bow; the aircraft
        // rides with the ship until the launch unparents it.
        a.transform.parent = a.goCarrierShip.transform;
        a.transform.localEulerAngles = Vector3.zero;
        if (c.Catapult != null)
            a.transform.position = c.Catapult.transform.position;
        else
            a.transform.localPosition = Vector3.zero;
        a.transform.localPosition = new Vector3(a.transform.localPosition.x, c.DeckHeight, a.transform.localPosition.z);
        a.SetPosition(a.transform.position);
        a.LandingGearState = eGearState.DOWN;
        Level.ActiveLevel.StartCarrello = eGearState.DOWN;
        // Ready for launch: StartMission shows the launch button for this state.
        a.SetLancioPronto();
    }

    public override void Update()
    {
        base.Update();

        Aircraft a = Level.ActiveLevel.ActiveAircraft;
        if (a.Stato == eAereoState.INVOLO && Vector3.Distance(a.transform.position, Level.ActiveLevel.ActiveCarrier.transform.position) > Distance)
        {
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}
