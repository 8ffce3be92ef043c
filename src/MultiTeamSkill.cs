/*
 * Bundles several party skills into one. Activation forwards this skill's activated-monster count,
 * card IDs, id and team-skill value to each child's Activate. _Save joins the children's saves,
 * each written as its length followed by its data, and _Load walks that layout back. DeActivate
 * and _SecondActivate do nothing here.
 */
using System.Collections.Generic;
using System.Linq;

public class MultiTeamSkill : PartySkill
{
    private PartySkill[] _teamSkillArray;
    public MultiTeamSkill(PartySkill[] teamSkillArray)
    {
        this._teamSkillArray = teamSkillArray;
    }

    public PartySkill[] teamSkillArray
    {
        get
        {
            return this._teamSkillArray;
        }
    }

    protected override void _Activate()
    {
        for (int i = 0; i < _teamSkillArray.Length; i++)
        {
            _teamSkillArray[i].Activate(this._numActivatedMonsters, this._cardIDs, this.id, this._teamSkill);
        }
    }

    public override void DeActivate()
    {

    }

    public override void _SecondActivate()
    {

    }

    public override int[] _Save()
    {
        List<int> result = new List<int>();
        for (int i = 0; i < _teamSkillArray.Length; i++)
        {
            int[] arr = _teamSkillArray[i]._Save();
            result.Add(arr.Length);
            result.AddRange(arr.ToList());
        }

        return result.ToArray();
    }

    public override void _Load(int[] saveArray)
    {
        // A null save leaves every child unloaded.
        if (saveArray == null)
            return;

        int i = 0;
        int saveArrayCounter = 0;

        while (i < _teamSkillArray.Length)
        {
            if (saveArray[saveArrayCounter] > 0)
            {
                _teamSkillArray[i]._Load(saveArray.SubArray(saveArrayCounter + 1, saveArray[saveArrayCounter]));
            }
            // For example, child saves [7,8] and [] give [2,7,8,0]. Child 0 loads [7,8] and the
            // counter moves to 3; child 1 has length 0, is skipped, and the counter moves to 4.
            saveArrayCounter += saveArray[saveArrayCounter] + 1;
            i += 1;
        }
    }
}
