/// <summary>
/// The tutorial's progress: every step up to END is part of it.
/// </summary>
public enum TutorialStep
{
	START,
	END,
	FINISHED
}
