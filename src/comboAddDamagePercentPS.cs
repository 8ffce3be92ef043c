/// <summary>
/// Counts combo events during a round and, on each player attack with enough combos, multiplies
/// player monsters' aim power by a capped factor that grows with every combo past the minimum.
/// _Activate subscribes the three handlers and DeActivate unsubscribes them, and the combo count
/// returns to zero at the end of each whole round.
/// </summary>
public class comboAddDamagePercentPS : PartySkill
{
    OBDEZA.MIntParam _e_minCombo = new OBDEZA.MIntParam();
    OBDEZA.MFloatParam _e_minDamagePercent = new OBDEZA.MFloatParam();
    OBDEZA.MFloatParam _e_maxDamagePercent = new OBDEZA.MFloatParam();
    OBDEZA.MFloatParam _e_perComboVal = new OBDEZA.MFloatParam();
    OBDEZA.MFloatParam _e_comboCount = new OBDEZA.MFloatParam();

    public comboAddDamagePercentPS(int minCombo, float minDamagePercent, float maxDamagePercent, float perComboVal)
    {
        _minCombo = minCombo;
        _minDamagePercent = minDamagePercent;
        _maxDamagePercent = maxDamagePercent;
        _perComboVal = perComboVal;
    }

    int _minCombo { get { return _e_minCombo.Value; } set { _e_minCombo.Value = value; } }
    float _minDamagePercent { get { return _e_minDamagePercent.Value; } set { _e_minDamagePercent.Value = value; } }
    float _maxDamagePercent { get { return _e_maxDamagePercent.Value; } set { _e_maxDamagePercent.Value = value; } }
    float _perComboVal { get { return _e_perComboVal.Value; } set { _e_perComboVal.Value = value; } }
    float _comboCount { get { return _e_comboCount.Value; } set { _e_comboCount.Value = value; } }

    protected override void _Activate()
    {
        SkillInstance.eatComboEvent += EatComboGem;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
    }

    public override void DeActivate()
    {
        SkillInstance.eatComboEvent -= EatComboGem;
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
    }
    
    /// <summary>
    /// With fewer than _minCombo combos this attack is left unchanged.
    /// </summary>
    void PerformPlayerAttackFunc()
    {
        if (_comboCount < _minCombo)
        {
            return;
        }

        // Example: minCombo 3, min 1.2, step 0.1, max 1.5; five combos give 1.2 + 2 × 0.1 = 1.4,
        // while eight give 1.7, capped to 1.5.
        float percent = _minDamagePercent + (_comboCount - _minCombo) * _perComboVal;
        if (percent > _maxDamagePercent)
        {
            percent = _maxDamagePercent;
        }

        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // Only monsters with aim power above 0.1 are scaled and set delayPlayerAttack, so if
            // none qualify the flag is not set here.
            if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * percent;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                Labyrinth.delayPlayerAttack = true;
            }
        }
    }

    void EatComboGem(int numEaten, int numEatenLv2, int element, UnityEngine.Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        // Adds one per event whatever numEaten is, and leaves both ref percentages untouched.
        _comboCount++;
    }

    void EndWholeRoundFunc()
    {
        // Resetting here keeps combos from one round from boosting the next.
        _comboCount = 0;
    }
}
