/// <summary>
/// A slide scenario with no members of its own; everything comes from SlideScenario.
/// </summary>
public class SlideCampaign : SlideScenario {
}
