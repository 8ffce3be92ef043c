/// <summary>
/// The tutorial's progress. The tutorial is not part of this build, so it counts as finished.
/// </summary>
public class TutorialController
{
	public static TutorialStep currentStep = TutorialStep.FINISHED;
}
