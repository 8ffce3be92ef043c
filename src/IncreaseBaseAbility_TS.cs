/// <summary>
/// Gives each selected party monster fixed attack and recover bonuses through its managers, keyed
/// by this skill, and adds HP straight to mHP. DeActivate removes the keyed bonuses and subtracts
/// the same HP. The three amounts are kept in OBDEZA.MIntParam wrappers and read and written
/// through private properties.
/// </summary>
public class IncreaseBaseAbility_TS : PartySkill
{
    private PlayerMonsterInstance[] _avaliblePlayerInstance;
    private PlayerMonsterGetType _type;
    private int[] _args;

    private OBDEZA.MIntParam _e_hpIncrease = new OBDEZA.MIntParam();
    private OBDEZA.MIntParam _e_recoverIncrease = new OBDEZA.MIntParam();
    private OBDEZA.MIntParam _e_attackIncrease = new OBDEZA.MIntParam();

    public IncreaseBaseAbility_TS(int attackIncrease, int recoverIncrease, int hpIncrease, PlayerMonsterGetType type, int[] args)
    {
        this._hpIncrease = hpIncrease;
        this._recoverIncrease = recoverIncrease;
        this._attackIncrease = attackIncrease;
        // Starting with an empty array means a DeActivate before _Activate loops zero times.
        this._avaliblePlayerInstance = new PlayerMonsterInstance[0];
        this._type = type;
        this._args = args;

    }

    private int _hpIncrease
    {
        get
        {
            return this._e_hpIncrease.Value;
        }
        set
        {
            this._e_hpIncrease.Value = value;
        }
    }

    private int _recoverIncrease
    {
        get
        {
            return this._e_recoverIncrease.Value;
        }
        set
        {
            this._e_recoverIncrease.Value = value;
        }
    }

    private int _attackIncrease
    {
        get
        {
            return this._e_attackIncrease.Value;
        }
        set
        {
            this._e_attackIncrease.Value = value;
        }
    }

    protected override void _Activate()
    {
        this._avaliblePlayerInstance = this.SkillInstance.GetPlayerMonstersByType(this._type, this._args);  
        // The returned array is read by position: a non-null entry at index i applies the bonuses
        // to LevelPlayerMonster[i].
        for (int i = 0; i < this._avaliblePlayerInstance.Length; i++)
        {
            if (this._avaliblePlayerInstance[i] != null)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Add(this._attackIncrease, this);
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Add(this._recoverIncrease, this);
                // HP is changed directly rather than keyed, so DeActivate undoes it by subtracting
                // _hpIncrease. The amount must be the same at both times.
                Labyrinth.LevelPlayerMonster[i].mData.mHP += this._hpIncrease;
            }
        }
    }

    public override void DeActivate()
    {
        for (int i = 0; i < this._avaliblePlayerInstance.Length; i++)
        {
            if (this._avaliblePlayerInstance[i] != null)
            {
                // Remove(this) drops the entries that were added with this skill as their key.
                Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Remove(this);
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Remove(this);
                Labyrinth.LevelPlayerMonster[i].mData.mHP -= this._hpIncrease;
            }
        }
    }

}
