/// <summary>
/// A party skill whose activation and deactivation do nothing.
/// </summary>
public class EmptyPartySkill : PartySkill
{
    public EmptyPartySkill()
    {
    }

    protected override void _Activate()
    {
        
    }

    public override void DeActivate()
    {
        
    }
}
