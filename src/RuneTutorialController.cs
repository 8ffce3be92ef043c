/*
 * Tracks progress through the rune tutorial as a static index into the Step enum. StartTutorial
 * sets the index to the first step, Continue and StepBack shift it by a count, and isTutorialMode
 * reports whether it is still below PHASE_OVER. The index starts at PHASE_OVER, so tutorial mode
 * is off until StartTutorial runs.
 */
using UnityEngine;

public class RuneTutorialController {
    public enum Step {
        PHASE1_CARD_VIEW,
        PHASE1_CARD_CLICK,
        PHASE1_PRECONDITION,
        PHASE1_CHARGE,
        PHASE1_SKILL,
        PHASE1_TEAM_TEAM,
        PHASE1_TEAM_RUNE,
        PHASE1_SET_LEADER,
        PHASE1_SET_LEADER_RUNE,
        PHASE1_SET_MEMBER_TEAM,
        PHASE1_SET_MEMBER_RUNE,
        PHASE1_TO_MEMBER_1,
        PHASE1_SET_MEMBER_1,
        PHASE1_SET_MEMBER_2,
        PHASE1_SET_MEMBER_3,
        PHASE1_SET_MEMBER_4,
        PHASE1_SET_MEMBER_DONE,
        PHASE1_TUT_DONE,

        PHASE_OVER
    }
    #region Rune Tutorial functionality
    private static bool _tutorialMode = true;
    public static bool isTutorialMode {
        // Recomputed on every read; a negative index left by StepBack also counts as tutorial
        // mode.
        get { _tutorialMode = currentStepIndex < (int)Step.PHASE_OVER; return _tutorialMode; }
    }

    private static int _currentStepIndex = (int)Step.PHASE_OVER;
    public static int currentStepIndex {
        get { return _currentStepIndex; }
        set { _currentStepIndex = value; }
    }

    public static Step currentStep {
        // Indexes outside the enum's range cast to unnamed Step values rather than throwing.
        get { return (Step)currentStepIndex;}
    }
    public static void StartTutorial() {
        ChatBubbleController.DeactivateUnable(false);
        currentStepIndex = (int)Step.PHASE1_CARD_VIEW;
    }
    public static void Continue() {
        Continue(1);
    }
    public static void StepBack() {
        StepBack(1);
    }
    /// <summary>
    /// The index is not clamped: Continue(2) from PHASE1_TUT_DONE (17) gives 19, past PHASE_OVER
    /// (18).
    /// </summary>
    public static void Continue(int stepCount) {
        currentStepIndex += stepCount;

        Debug.Log( (Step)currentStepIndex );    
    }
    public static void StepBack(int stepCount) {
        currentStepIndex -= stepCount;
    }
    #endregion

}
