/// <summary>
/// Adds nothing to SlideScenario; all its behaviour is inherited unchanged.
/// </summary>
public class SlideChallenges : SlideScenario {
	
}
