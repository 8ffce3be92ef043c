/// <summary>
/// For each party monster whose card ID appears in _cardIDs, builds and activates a GenericPS. Each
/// one pairs a condition on the monster's own element being eaten with an extra attack by that
/// monster on itself as the getter. The attack uses the configured type, element, damage percent,
/// count, defence flag and optional count override. DeActivate matches cards the same way and
/// deactivates the stored skill in each matching slot.
/// </summary>
public class ExtraAttack_EraseCardsElement_PS : PartySkill
{
    private int _type;
    private int _element;
    private float _damagePercent;
    private int _extraAttackCount;
    private bool _considerDefence;
    private FloatInterface _overrideExtraAttackCount;

    private GenericPS[] _extraAttackSkill;

    /// <summary>
    /// The defaults give one extra attack at a damage percent of 1 that considers defence, with
    /// element -1 and no count override.
    /// </summary>
    public ExtraAttack_EraseCardsElement_PS(int type = 1, int element = -1, float damagePercent = 1, int extraAttackCount = 1, bool considerDefence = true, FloatInterface overrideExtraAttackCount = null)
    {

        this._type = type;
        this._element = element;
        this._damagePercent = damagePercent;
        this._extraAttackCount = extraAttackCount;
        this._considerDefence = considerDefence;
        this._overrideExtraAttackCount = overrideExtraAttackCount;
    }


    protected override void _Activate()
    {
        // Slots line up with LevelPlayerMonster. A monster whose card is not listed leaves its slot
        // null, and DeActivate skips null slots.
        this._extraAttackSkill = new GenericPS[Labyrinth.LevelPlayerMonster.Count];
        // Each card ID is compared with every party slot, so one listed ID can fill several slots
        // if several monsters share that card.
        for (int i = 0; i < this._cardIDs.Count; i++)
        {
            for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
            {
                if (this._cardIDs[i] == Labyrinth.LevelPlayerMonster[j].mData.mData.cardId)
                {
                    this._extraAttackSkill[j] = new GenericPS(
                        new SC_NumElementAte(1, true, true, false, true, false, Labyrinth.LevelPlayerMonster[j].mData.mElement),
                        new SO_ExtraAttackV3(this._type, this._element, this._damagePercent, this._extraAttackCount, this._considerDefence, new GetPlayersObj(PlayerMonsterGetType.SELF), true, null, false, false, false, null, this._overrideExtraAttackCount));
                    _extraAttackSkill[j].Activate(Labyrinth.LevelPlayerMonster[j]);
                }
            }
        }
    }

    public override void DeActivate()
    {
        // This indexes the array built in _Activate, so it needs _Activate to have run with the
        // same party size.
        for (int i = 0; i < this._cardIDs.Count; i++)
        {
            for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
            {
                if (this._cardIDs[i] == Labyrinth.LevelPlayerMonster[j].mData.mData.cardId && this._extraAttackSkill[j] != null)
                {
                    this._extraAttackSkill[j].DeActivate(Labyrinth.LevelPlayerMonster[j]);
                }
            }
        }
    }
}
