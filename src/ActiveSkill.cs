/*
 * Abstract base for skills that a player monster can activate: subclasses must implement Activate,
 * while reset, save, load, description overrides and usability checks default to doing nothing,
 * returning null or empty, or allowing use.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract partial class ActiveSkill : SkillInstance 
{
    public bool isLotterySkill;
    public NormalSkill normalSkill;
    public bool isCombineSkill = false;
    public bool isAttackSkill = false;
    public bool cannotBeBlocked = false;
    public int activeSkillType = 0;
    public PlayerMonsterInstance _defaultPlayerMonsterInstance;
    public PlayerMonsterInstance[] _activeSkillCasters;
    protected static int i;
    public int extraSkillIcon = 131104;

    protected ActiveSkill()
    {
        
    }

    public virtual void ResetSkill()
    {
        
    }



    /// <summary>
    /// Overrides the desc with the skill description. E.g. put the value of chance etc here.
    /// </summary>
    /// <returns>The override desc number.</returns>
    public virtual string[] GetOverrideDescNum()
    {
        return null;
    }

    public virtual string GetOverrideDesc()
    {
        return string.Empty;
    }

    /// <summary>
    /// Requires normalSkill to be assigned, since it is read on every access.
    /// </summary>
    public bool isMPSkill
    {
        get {return normalSkill.skillType == NormalSkill.SkillType.MP; }
    }

    /// <summary>
    /// The base writes nothing and leaves the counter unchanged; overrides share the position by
    /// ref, so Load should read values in the order Save writes them.
    /// </summary>
    public virtual void Save(int[] saveArray, ref int saveArrayCounter)
    {
        
    }


    public virtual void Load(int[] saveArray, ref int saveArrayCounter)
    {

    }

    public void SetActiveSkillCasters(PlayerMonsterInstance[] casters)
    {
        // Stores the array reference itself, so later changes to the caller's array are seen here.
        _activeSkillCasters = casters;
    }

    public abstract void Activate(PlayerMonsterInstance playerMonster);

    public virtual bool CheckCanUse()
    {
        return true;
    }

    public virtual bool IsSkillConditionValid()
    {
        return true;
    }
}
