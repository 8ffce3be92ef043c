/*
 * Pairs each skill condition with the skill outcome at the same index and switches them together:
 * turning the skill on activates every outcome with its matching condition and the given monster
 * instance, and turning it off deactivates them. Each constructor targets the whole team, marks
 * the skill as condition-based, and stores the icon and group.
 */
using UnityEngine;

public class GenericOnOffSkill : OnOffActiveSkill
{
    public IconIndex _iconIndex;
    public SkillCondition[] _skillCondition;
    public SkillOutcome[] _skillOutcome;
    public GenericOnOffSkill(OnOffActiveSkill.OnOffASGroup grouping, IconIndex iconIndex, SkillCondition skillCondition, SkillOutcome skillOutCome)
        : base(PlayerMonsterGetType.WHOLE_TEAM, null)
    {
        _skillCondition = new SkillCondition[1] { skillCondition };
        _skillOutcome = new SkillOutcome[1] { skillOutCome };
        this.onIconIndex = iconIndex;
        this.activeSkillType = ActiveSkillType.SKILL_BASED_ON_COMMON_CONDITION;
        this.onOffASGroup = grouping;
    }

    public GenericOnOffSkill(OnOffActiveSkill.OnOffASGroup grouping, IconIndex iconIndex, SkillCondition skillCondition, SkillOutcome skillOutCome, SkillCondition skillCondition1, SkillOutcome skillOutCome1)
        : base(PlayerMonsterGetType.WHOLE_TEAM, null)
    {
        _skillCondition = new SkillCondition[2] { skillCondition, skillCondition1 };
        _skillOutcome = new SkillOutcome[2] { skillOutCome, skillOutCome1 };
        this.onIconIndex = iconIndex;
        this.activeSkillType = ActiveSkillType.SKILL_BASED_ON_COMMON_CONDITION;
        this.onOffASGroup = grouping;
    }

    /// <summary>
    /// The arrays are kept by reference, not copied, and the outcome array must be at least as long
    /// as the condition array, because both loops take their bound from the conditions.
    /// </summary>
    public GenericOnOffSkill(OnOffActiveSkill.OnOffASGroup grouping, IconIndex iconIndex, SkillCondition[] skillCondition, SkillOutcome[] skillOutCome)
        : base(PlayerMonsterGetType.WHOLE_TEAM, null)
    {
        _skillCondition = skillCondition;
        _skillOutcome = skillOutCome;
        this.onIconIndex = iconIndex;
        this.activeSkillType = ActiveSkillType.SKILL_BASED_ON_COMMON_CONDITION;
        this.onOffASGroup = grouping;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonsterInstance)
    {
        for (int i = 0; i < _skillCondition.Length; i++)
        {
            // Outcome i receives condition i, so with two pairs outcome 0 uses condition 0 and
            // outcome 1 uses condition 1.
            _skillOutcome[i].Activate(_skillCondition[i], playerMonsterInstance, false);
        }
    }

    protected override void ActivateToOff()
    {
        for (int i = 0; i < _skillCondition.Length; i++)
        {
            // This loop is also bounded by the condition count, so outcomes beyond it are never
            // deactivated.
            _skillOutcome[i].DeActivate();
        }
    }
}
