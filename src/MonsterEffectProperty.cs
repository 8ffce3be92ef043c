/// <summary>
/// Holds one monster's attack-effect settings: whether a cut-in plays, which effect type it uses,
/// and a direction. The constructor derives the all-target flag from the effect type once.
/// SetAttackEffectType does not recompute that flag. UseCutIn and GetAttackEffectType read the
/// tutorial flag and the shared manager's switches on each call, so their results can change
/// between calls.
/// </summary>
public class MonsterEffectProperty
{
    public enum Direction
    {
        HORIZONTAL,
        VERTICAL,
    };

    private bool                _useCutIn;
    private MonsterAttackEffectType    _attackEffectType;
    private Direction           _direction;
    private bool                _allAttackPerMonster;

    public MonsterEffectProperty(
        bool useCutIn = false,
        MonsterAttackEffectType attackType = MonsterAttackEffectType.MagicBall,
        Direction direction = Direction.HORIZONTAL)
	{
        _useCutIn = useCutIn;
        _attackEffectType = attackType;
        _direction = direction;

        // Only the seven listed types count as all-target attacks. Any other type, including the
        // default MagicBall, gives false.
        switch (_attackEffectType)
        {
		case MonsterAttackEffectType.SeiyaMeteorFist:
		case MonsterAttackEffectType.SeiyaCometFist:
		case MonsterAttackEffectType.SeiyaCosmicStarArrow:
		case MonsterAttackEffectType.ShiryuRozanShoRyuHa:
		case MonsterAttackEffectType.ShiryuRozanRyuHiSho:
		case MonsterAttackEffectType.ShunNebulaChains:
		case MonsterAttackEffectType.ThunderLight:
            //全体攻撃
            _allAttackPerMonster = true;
			break;
		default:
			_allAttackPerMonster = false;
			break;
		}
	}

    public bool UseCutIn()
    {
        // チュートリアルの場合はカットインさせない.
        if (Game.tutorialMode == true)
        {
            return false;
        }

        if (MonsterEffectPropertyManager.GetInstance().IsCutInOff == true)
        {
            return false;
        }

        return _useCutIn;
    }

    /// <summary>
    /// Returns the stored type directly, without the manager's effect-off switch that
    /// GetAttackEffectType applies.
    /// </summary>
    public MonsterAttackEffectType GetOriAttackEffectType()
	{
        return _attackEffectType;
	}

    public bool GetAllAttackMethod()
    {
        return _allAttackPerMonster;
    }

    public MonsterAttackEffectType GetAttackEffectType()
    {
        if (MonsterEffectPropertyManager.GetInstance().IsAttckEffectOff == true)
        {
            // With effects off, every monster falls back to MagicBall, but the stored type is kept
            // for when the switch is cleared.
            return MonsterAttackEffectType.MagicBall;
        }

        return _attackEffectType;
    }

    public void SetAttackEffectType(MonsterAttackEffectType attackEffectType) {
        _attackEffectType = attackEffectType;
    }

    public Direction GetDirection()
	{
        return _direction;
	}
}
