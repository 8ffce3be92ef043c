/*
 * Implements an active skill that picks gems on the puzzle board, erases them, can then hit every
 * enemy in the battle zone and/or heal the player, and finally refills the erased slots and lets
 * the board drop. Each constructor fixes one of four selection modes and shares the same drop,
 * attack, recover and chained-skill settings. CheckCanUse and Activate both rebuild the selection
 * in _eraseGemIndex through GenerateEraseGemIndices, which consults CanErase for each board gem.
 * Activate then runs a coroutine chain in a fixed order: StartAttack, then a recover step, then
 * StartMoveGemDown, skipping whichever steps are not enabled. _damagePercent is built up in
 * EraseGem and drives both the damage and the heal amounts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OBDEZA;
using UnityEngine;

public class EraseGemAndDamage_V3 : EraseGemBase
{
    /// <summary>
    /// Chooses how CanErase selects gems; each constructor sets exactly one mode.
    /// </summary>
    public enum EraseMode
    {
        ELEMENTS,
        PATTERNS,
        GEM_STATUS,
        SPECIFIC_POS
    }

    private EraseMode _eraseMode;

    /// <summary>
    /// Element values to match in ELEMENTS mode; the GEM_STATUS and SPECIFIC_POS constructors also
    /// store it, but CanErase only reads it in ELEMENTS mode.
    /// </summary>
    private int[] _elementsToErase;
    private GemStatusType[] _gemStatusToErase;
    /// <summary>
    /// Chooses both the gem selection in SelectionForPatternEraseMode and CanErase and the per-gem
    /// drop overrides in StartMoveGemDown; every constructor except the pattern one sets it to 0.
    /// </summary>
    private int _patternNumber;
    /// <summary>
    /// Upper bound on erased gems; when more gems qualify, GenerateEraseGemIndices passes the
    /// candidates through RandLib.Shuffle with this limit.
    /// </summary>
    private int _maxEraseNum;
    /// <summary>
    /// These three arrays are handed to gem.changeRandomElement as the drop options for refilled
    /// gems; patterns may replace them for single gems.
    /// </summary>
    private int[] _dropLv;
    private int[] _dropElement;
    private int[] _dropRaceGem;
    /// <summary>
    /// Passed negated to changeRandomElement, so true turns that call's floor-limitation flag off.
    /// </summary>
    private bool _shouldIgnoreFloorLimitation;
    private bool _willAttack;
    /// <summary>
    /// An element value of -1 makes StartAttack use the caster's own element.
    /// </summary>
    private int _damageElement;
    private bool _willRecover;
    /// <summary>
    /// Per-gem weights summed into _damagePercent: a gem with gemLv 2 adds the Lv2 rate and any
    /// other level adds the Lv1 rate.
    /// </summary>
    private float _ratePerEraseLv1Gem;
    private float _ratePerEraseLv2Gem;
    /// <summary>
    /// Multiplier that EraseGem accumulates and Activate resets to 0; StartAttack scales the
    /// caster's attack by it and the recover step uses it as the heal multiplier.
    /// </summary>
    private float _damagePercent;
    private SkillCondition _SC_ToActivate;
    private ActiveSkill _AS_BeforeErase;
    private ActiveSkill _AS_AfterNewGemDown;

    /// <summary>
    /// When true, the skill counts as usable and runs its chained skills even if no gem qualifies
    /// for erasing.
    /// </summary>
    private bool _mustActivateAllASIfNoErase;

    /// <summary>
    /// Board indices selected for this use; written by GenerateEraseGemIndices and read by EraseGem
    /// and StartMoveGemDown, so it must not be rebuilt between erasing and refilling.
    /// </summary>
    private List<int> _eraseGemIndex = new List<int>();
    /// <summary>
    /// Filter values for the pattern modes: team slots compared with gem.colIndex for most
    /// patterns, and element values for pattern 8.
    /// </summary>
    private List<int> argsForPattern = new List<int>();
    /// <summary>
    /// Gem positions compared with gem.pos in SPECIFIC_POS mode.
    /// </summary>
    private List<int> _specficPos = new List<int>();

    /// <summary>
    /// Selects gems by element. With no drop arrays given, refills use level 1 for all six entries,
    /// elements 1 to 6 and six zero race-gem values.
    /// </summary>
    public EraseGemAndDamage_V3(int[] elementsToErase, int maxEraseNum,
                                int[] dropLv = null, int[] dropElement = null, int[] dropRaceGem = null,
                                bool shouldIgnoreFloorLimitation = false,
                                bool willAttack = false, int damageElement = 0, bool willRecover = false,
                                float ratePerEraseLv1Gem = 0.5f, float ratePerEraseLv2Gem = 1.5f,
                                SkillCondition SC_ToActivate = null, ActiveSkill AS_BeforeErase = null, ActiveSkill AS_AfterNewGemDown = null,
                                bool mustActivateAllASIfNoErase = false)
    {
        _eraseMode = EraseMode.ELEMENTS;
        _patternNumber = 0;
        _gemStatusToErase = new GemStatusType[0];
        _elementsToErase = elementsToErase;
        _maxEraseNum = maxEraseNum;
        _dropLv = dropLv ?? new int[] {1, 1, 1, 1, 1, 1};
        _dropElement = dropElement ?? new int[] {1, 2, 3, 4, 5, 6};
        _dropRaceGem = dropRaceGem ?? new int[6];
        _shouldIgnoreFloorLimitation = shouldIgnoreFloorLimitation;
        _willAttack = willAttack;
        _damageElement = damageElement;
        _willRecover = willRecover;
        _ratePerEraseLv1Gem = ratePerEraseLv1Gem;
        _ratePerEraseLv2Gem = ratePerEraseLv2Gem;
        _SC_ToActivate = SC_ToActivate;
        _AS_BeforeErase = AS_BeforeErase;
        _AS_AfterNewGemDown = AS_AfterNewGemDown;
        _mustActivateAllASIfNoErase = mustActivateAllASIfNoErase;
        LoadEffect();
    }

    /// <summary>
    /// Selects gems by one of the numbered patterns; the element and status filters are left empty.
    /// </summary>
    public EraseGemAndDamage_V3(int patternNumber, int maxEraseNum,
                                int[] dropLv = null, int[] dropElement = null, int[] dropRaceGem = null,
                                bool shouldIgnoreFloorLimitation = false,
                                bool willAttack = false, int damageElement = 0, bool willRecover = false,
                                float ratePerEraseLv1Gem = 0.5f, float ratePerEraseLv2Gem = 1.5f,
                                SkillCondition SC_ToActivate = null, ActiveSkill AS_BeforeErase = null, ActiveSkill AS_AfterNewGemDown = null,
                                bool mustActivateAllASIfNoErase = false)
    {
        _eraseMode = EraseMode.PATTERNS;
        _elementsToErase = new int[0];
        _gemStatusToErase = new GemStatusType[0];
        _patternNumber = patternNumber;
        _maxEraseNum = maxEraseNum;
        _dropLv = dropLv ?? new int[] {1, 1, 1, 1, 1, 1};
        _dropElement = dropElement ?? new int[] {1, 2, 3, 4, 5, 6};
        _dropRaceGem = dropRaceGem ?? new int[6];
        _shouldIgnoreFloorLimitation = shouldIgnoreFloorLimitation;
        _willAttack = willAttack;
        _damageElement = damageElement;
        _willRecover = willRecover;
        _ratePerEraseLv1Gem = ratePerEraseLv1Gem;
        _ratePerEraseLv2Gem = ratePerEraseLv2Gem;
        _SC_ToActivate = SC_ToActivate;
        _AS_BeforeErase = AS_BeforeErase;
        _AS_AfterNewGemDown = AS_AfterNewGemDown;
        _mustActivateAllASIfNoErase = mustActivateAllASIfNoErase;
        LoadEffect();
    }

    /// <summary>
    /// Selects gems that carry any of the given statuses. The element list is stored but is not
    /// used to select gems in this mode.
    /// </summary>
    public EraseGemAndDamage_V3(GemStatusType[] gemStatusToErase, int[] elementsToErase, int maxEraseNum,
                                int[] dropLv = null, int[] dropElement = null, int[] dropRaceGem = null,
                                bool shouldIgnoreFloorLimitation = false,
                                bool willAttack = false, int damageElement = 0, bool willRecover = false,
                                float ratePerEraseLv1Gem = 0.5f, float ratePerEraseLv2Gem = 1.5f,
                                SkillCondition SC_ToActivate = null, ActiveSkill AS_BeforeErase = null, ActiveSkill AS_AfterNewGemDown = null,
                                bool mustActivateAllASIfNoErase = false)
    {
        _eraseMode = EraseMode.GEM_STATUS;
        _patternNumber = 0;
        _gemStatusToErase = gemStatusToErase;
        _elementsToErase = elementsToErase;
        _maxEraseNum = maxEraseNum;
        _dropLv = dropLv ?? new int[] {1, 1, 1, 1, 1, 1};
        _dropElement = dropElement ?? new int[] {1, 2, 3, 4, 5, 6};
        _dropRaceGem = dropRaceGem ?? new int[6];
        _shouldIgnoreFloorLimitation = shouldIgnoreFloorLimitation;
        _willAttack = willAttack;
        _damageElement = damageElement;
        _willRecover = willRecover;
        _ratePerEraseLv1Gem = ratePerEraseLv1Gem;
        _ratePerEraseLv2Gem = ratePerEraseLv2Gem;
        _SC_ToActivate = SC_ToActivate;
        _AS_BeforeErase = AS_BeforeErase;
        _AS_AfterNewGemDown = AS_AfterNewGemDown;
        _mustActivateAllASIfNoErase = mustActivateAllASIfNoErase;
        LoadEffect();
    }

    /// <summary>
    /// Selects gems whose pos appears in specificPos; the array is copied into a list so CanErase
    /// can use Contains.
    /// </summary>
    public EraseGemAndDamage_V3(int[] specificPos, int[] elementsToErase, int maxEraseNum,
                                int[] dropLv = null, int[] dropElement = null, int[] dropRaceGem = null,
                                bool shouldIgnoreFloorLimitation = false,
                                bool willAttack = false, int damageElement = 0, bool willRecover = false,
                                float ratePerEraseLv1Gem = 0.5f, float ratePerEraseLv2Gem = 1.5f,
                                SkillCondition SC_ToActivate = null, ActiveSkill AS_BeforeErase = null, ActiveSkill AS_AfterNewGemDown = null,
                                bool mustActivateAllASIfNoErase = false)
    {
        _eraseMode = EraseMode.SPECIFIC_POS;
        _patternNumber = 0;
        _specficPos = specificPos.ToList();
        _elementsToErase = elementsToErase;
        _maxEraseNum = maxEraseNum;
        _dropLv = dropLv ?? new int[] {1, 1, 1, 1, 1, 1};
        _dropElement = dropElement ?? new int[] {1, 2, 3, 4, 5, 6};
        _dropRaceGem = dropRaceGem ?? new int[6];
        _shouldIgnoreFloorLimitation = shouldIgnoreFloorLimitation;
        _willAttack = willAttack;
        _damageElement = damageElement;
        _willRecover = willRecover;
        _ratePerEraseLv1Gem = ratePerEraseLv1Gem;
        _ratePerEraseLv2Gem = ratePerEraseLv2Gem;
        _SC_ToActivate = SC_ToActivate;
        _AS_BeforeErase = AS_BeforeErase;
        _AS_AfterNewGemDown = AS_AfterNewGemDown;
        _mustActivateAllASIfNoErase = mustActivateAllASIfNoErase;
        LoadEffect();
    }

    /// <summary>
    /// Building the selection here refreshes _eraseGemIndex and, for patterns, argsForPattern as a
    /// side effect. Random picks may differ from those that Activate later makes.
    /// </summary>
    public override bool CheckCanUse()
    {
        GenerateEraseGemIndices();
        // The chained skills receive the holder first, so their own CheckCanUse checks run against
        // that monster.
        if (_mustActivateAllASIfNoErase)
        {
            if (_AS_BeforeErase != null)
            {
                _AS_BeforeErase.SetDefaultPlayerMonsterInstance(_defaultPlayerMonsterInstance);
            }
            if (_AS_AfterNewGemDown != null)
            {
                _AS_AfterNewGemDown.SetDefaultPlayerMonsterInstance(_defaultPlayerMonsterInstance);
            }
            // Usable if at least one gem qualifies or either chained skill is usable on its own.
            return _eraseGemIndex.Count > 0 || (_AS_BeforeErase != null && _AS_BeforeErase.CheckCanUse()) || (_AS_AfterNewGemDown != null && _AS_AfterNewGemDown.CheckCanUse());
        }
        return _eraseGemIndex.Count > 0;
    }


    /// <summary>
    /// Rebuilds the erase list from scratch: it refreshes the pattern arguments, tests every board
    /// gem with CanErase and then caps the result at _maxEraseNum.
    /// </summary>
    private void GenerateEraseGemIndices()
    {
        _eraseGemIndex.Clear();

        // Pattern arguments depend on the current team and on random picks, so they are recomputed
        // on every call before any gem is tested.
        if (_eraseMode == EraseMode.PATTERNS)
        {
            SelectionForPatternEraseMode();
        }

        for (var i = 0; i < Puzzle.protectedInstance.puzzleGems.Length; i++)
        {
            var gem = Puzzle.protectedInstance.puzzleGems[i];
            if (CanErase(gem))
            {
                _eraseGemIndex.Add(i);
            }
        }

        // Example: 9 gems qualify and _maxEraseNum is 5, so the 9 indices go to RandLib.Shuffle
        // with 9 and 5 plus a random seed from 0 to 7 (Unity's int Range excludes its upper
        // bound), and the result replaces the list. When 5 or fewer qualify, the list is kept as
        // is.
        if (_eraseGemIndex.Count > _maxEraseNum)
        {
            _eraseGemIndex = RandLib.Shuffle(MIntArray.ConvertFromIntArray(_eraseGemIndex.ToArray()),
                                             _eraseGemIndex.Count, _maxEraseNum, Random.Range(0, 8)).ToIntArray().ToList();
        }
    }

    /// <summary>
    /// Fills argsForPattern for the current _patternNumber, mostly with team slots of player
    /// monsters found through GetPlayersObj. Patterns 0, 10, 11 and 12 need no arguments because
    /// CanErase accepts every erasable gem for them.
    /// </summary>
    private void SelectionForPatternEraseMode()
    {
        argsForPattern.Clear();
        GetPlayersObj _GPObj = null;


        switch (_patternNumber)
        {
            case 0:
                break;
            // Takes at most three monsters from the race-5 query in random order and stores their
            // team slots.
            case 1:
                _GPObj = new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, new[] { 5 }, _defaultPlayerMonsterInstance);
                var _t = _GPObj.Value.OrderBy(x => Random.value).Take(3).ToList();
                argsForPattern = _t.Select(m => m._team).ToList();
                break;
            // Fills the list with 0 to 29, although CanErase accepts every gem for pattern 2
            // without reading it.
            case 2:
                argsForPattern = Enumerable.Range(0, 30).ToList();
                break;
            // Stores the caster's slot, then one random other monster from each of the two
            // element-and-race queries when that query returns anyone other than the caster.
            case 3:
                argsForPattern.Add(_defaultPlayerMonsterInstance._team);
                PlayerMonsterInstance[] _pmList3 = (new GetPlayersObj(PlayerMonsterGetType.BASE_ON_ELEMENT_AND_RACE, new[] { 2, 2 }, _defaultPlayerMonsterInstance)).Value.Where(m => m != _defaultPlayerMonsterInstance).ToArray();
                if (_pmList3.Length > 0)
                {
                    argsForPattern.Add(_pmList3[Random.Range(0, _pmList3.Length)]._team);
                }
                _pmList3 = (new GetPlayersObj(PlayerMonsterGetType.BASE_ON_ELEMENT_AND_RACE, new[] { 3, 2 }, _defaultPlayerMonsterInstance)).Value.Where(m => m != _defaultPlayerMonsterInstance).ToArray();
                if (_pmList3.Length > 0)
                {
                    argsForPattern.Add(_pmList3[Random.Range(0, _pmList3.Length)]._team);
                }
                break;
            case 4:
                _GPObj = new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, new[] { 2 }, _defaultPlayerMonsterInstance);
                PlayerMonsterInstance[] _pm = _GPObj.Value;
                for (int i = 0; i < _pm.Length; i++)
                {
                    argsForPattern.Add(_pm[i]._team);
                }
                break;
            // The element-or-race query with arguments {2, 4} gives the team slots to erase.
            case 5:
                _GPObj = new GetPlayersObj(PlayerMonsterGetType.BASE_ON_ELEMENT_OR_RACE, new[] { 2, 4 }, _defaultPlayerMonsterInstance);
                _pm = _GPObj.Value;
                for (int i = 0; i < _pm.Length; i++)
                {
                    argsForPattern.Add(_pm[i]._team);
                }
                break;
            case 6:
                _GPObj = new GetPlayersObj(PlayerMonsterGetType.LEADER_AND_HELPER, null, _defaultPlayerMonsterInstance);
                _pm = _GPObj.Value;
                for (int i = 0; i < _pm.Length; i++)
                {
                    argsForPattern.Add(_pm[i]._team);
                }
                break;
            // Queries race 10 without a default instance and keeps the slots of the three monsters
            // with the highest mAttack.
            case 7:
                _GPObj = new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, new[] { 10 }, null);
                _pm = _GPObj.Value;
                argsForPattern.AddRange(_pm.OrderByDescending(m => m.mData.mAttack).Select(m => m._team).Take(3).ToArray());
                break;
            // Pattern 8 stores element values rather than team slots; CanErase compares them with
            // gem.element.
            case 8:
                argsForPattern.AddRange((new ElementGetType(ElementGetType.Type.ELEMENT_IN_TEAM)).Value);
                break;
            // Monsters matching the listed IDs give the team slots to erase.
            case 9:
                argsForPattern = (new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new[] { 2101, 2102, 2103, 2104, 2105, 2106, 2107, 2108, 2109, 2110, 2111, 2112, 2113, 2114, 2115, 2117, 2118, 2119, 2120, 2121, 2122, 2123, 2124, 2125, 2126, 2127 }, _defaultPlayerMonsterInstance)).Value.Select(x => x._team).ToList();
                break;
            case 10:
                break;
            case 11:
                break;
            case 12:
                break;
        }
    }

    /// <summary>
    /// Decides whether one board gem belongs in the erase selection for the current mode.
    /// </summary>
    private bool CanErase(PuzzleGem gem)
    {
        switch (_eraseMode)
        {
            case EraseMode.ELEMENTS:
                // Gems flagged cannotBeErased are excluded, and the gem's element must appear in
                // _elementsToErase.
                return gem.cannotBeErased.isFalse && (System.Array.IndexOf(_elementsToErase, gem.element) != -1);
            // A gem qualifies if it has any of the listed statuses; this branch does not read
            // cannotBeErased.
            case EraseMode.GEM_STATUS:
                foreach (var _gst in _gemStatusToErase)
                {
                    if (SkillInstance.CheckGemHasStatus(gem, _gst))
                    {
                        return (true);
                    }
                }
                return (false);
            case EraseMode.PATTERNS:
                if (gem.cannotBeErased.isTrue)
                {
                    return false;
                }

                // Column-based patterns keep a gem only when its colIndex equals one of the stored
                // team slots; 0, 2, 10, 11 and 12 accept every erasable gem, and any unknown
                // pattern number accepts none.
                switch (_patternNumber)
                {
                    case 0:
                        return true;
                    case 1:
                        return argsForPattern.Contains(gem.colIndex);
                    case 2:
                        return true;
                    case 3:
                        return argsForPattern.Contains(gem.colIndex);
                    case 4:
                        return argsForPattern.Contains(gem.colIndex);
                    case 5:
                        return argsForPattern.Contains(gem.colIndex);
                    case 6:
                        return argsForPattern.Contains(gem.colIndex);
                    case 7:
                        return argsForPattern.Contains(gem.colIndex);
                    case 8:
                        return argsForPattern.Contains(gem.element);
                    case 9:
                        return argsForPattern.Contains(gem.colIndex);
                    case 10:
                        return true;
                    case 11:
                        return true;
                    case 12:
                        return true;
                    default:
                        return false;
                }
            // Gems flagged cannotBeErased are excluded even when their position is listed.
            case EraseMode.SPECIFIC_POS:
                return gem.cannotBeErased.isFalse && (_specficPos.Contains(gem.pos));
            default:
                return (false);
        }
    }

    /// <summary>
    /// Runs the skill for the given monster: it fires the optional condition, points the chained
    /// skills at this monster, selects the gems and starts the erase-and-refill sequence.
    /// </summary>
    public override void Activate(PlayerMonsterInstance playerMonster)
    {
        if (_SC_ToActivate != null)
        {
            _SC_ToActivate.Activate(playerMonster);
        }
        if (_AS_BeforeErase != null)
        {
            _AS_BeforeErase.SetDefaultPlayerMonsterInstance(playerMonster);
        }
        if (_AS_AfterNewGemDown != null)
        {
            _AS_AfterNewGemDown.SetDefaultPlayerMonsterInstance(playerMonster);
        }
        // Set before GenerateEraseGemIndices because several patterns read the default instance
        // when they build their arguments.
        _defaultPlayerMonsterInstance = playerMonster;
        // Reset so that amounts left from an earlier use are not added to this one.
        _damagePercent = 0;

        GenerateEraseGemIndices();
        // With nothing to erase, the GUI buttons are never disabled and no coroutine starts; the
        // chained skills run only when _mustActivateAllASIfNoErase is set, first the before-erase
        // skill, then the after-drop skill.
        if (_eraseGemIndex.Count == 0)
        {
            if (_mustActivateAllASIfNoErase)
            {
                if (_AS_BeforeErase != null && _AS_BeforeErase.CheckCanUse())
                {
                    _AS_BeforeErase.Activate(playerMonster);
                }
                if (_AS_AfterNewGemDown != null && _AS_AfterNewGemDown.CheckCanUse())
                {
                    _AS_AfterNewGemDown.Activate(playerMonster);
                }
            }
            return;
        }


        // Buttons stay disabled until the end of StartMoveGemDown, which re-enables them on both
        // of its branches.
        GUILibObject.DisableGUIButton();

        if (_AS_BeforeErase != null && _AS_BeforeErase.CheckCanUse())
        {
            _AS_BeforeErase.Activate(playerMonster);
        }

        // Must run before any attack or recover step starts, because it is what fills
        // _damagePercent.
        EraseGem();


        // Only one coroutine starts here: StartAttack itself chains to the recover step or to the
        // refill, so recover runs directly only when there is no attack.
        if (_willAttack)
        {
            ActiveSkillControl.instance.StartCoroutine(StartAttack());
        }
        else if (_willRecover)
        {
            ActiveSkillControl.instance.StartCoroutine(StartRecover(_damagePercent, _defaultPlayerMonsterInstance));
        }
        else
        {
            ActiveSkillControl.instance.StartCoroutine(StartMoveGemDown());
        }
    }

    /// <summary>
    /// Refills each erased slot with a new random gem using the configured or pattern-specific drop
    /// options, saves, drops the board, and then runs the after-drop skill or just waits before
    /// buttons return.
    /// </summary>
    public override IEnumerator StartMoveGemDown()
    {
        yield return new WaitForSeconds(0.5f);

        // Reorders all selected indices (count passed as both sizes), so patterns that depend on
        // loop position, such as pattern 5, pick at random which gems get the special drop.
        _eraseGemIndex = RandLib.Shuffle(MIntArray.ConvertFromIntArray(_eraseGemIndex.ToArray()),
                                         _eraseGemIndex.Count, _eraseGemIndex.Count, Random.Range(0, 8)).ToIntArray().ToList();

        for (var i = 0; i < _eraseGemIndex.Count; i++)
        {
            var gem = Puzzle.protectedInstance.puzzleGems[_eraseGemIndex[i]];
            // Clone gives each gem its own arrays, so nothing done to them for one gem reaches the
            // fields or the next gem.
            int[] _dropLv_ToUse = (int[])_dropLv.Clone();
            int[] _dropElement_ToUse = (int[])_dropElement.Clone();
            int[] _dropRaceGem_ToUse = (int[])_dropRaceGem.Clone();
            bool _shouldIgnoreFloorLimitation_ToUse = _shouldIgnoreFloorLimitation;

            void _SetGemPattern1(int[] _dElem_Input) => _dropElement_ToUse = _dElem_Input; 

            // The monster whose team slot matches the gem's column, or null when no level monster
            // sits in that column.
            List<PlayerMonsterInstance> _pmis_List = Labyrinth.LevelPlayerMonster.Where(m => m._team == gem.colIndex).ToList();
            var _pmi = _pmis_List.Count > 0 ? _pmis_List[0] : null;
            switch (_eraseMode)
            {
                case EraseMode.ELEMENTS:
                    break;
                case EraseMode.GEM_STATUS:
                    break;
                case EraseMode.PATTERNS:
                    switch (_patternNumber)
                    {
                        case 0:
                            break;
                        case 1:
                            _SetGemPattern1(new int[] { _pmi.mData.mElement });
                            break;
                        // If the column's monster has race 2, this gem drops one level-1 gem of
                        // that monster's element with race-gem value 0 and no floor limit;
                        // otherwise the level and race-gem arrays go back to the defaults and the
                        // element array is left as it was.
                        case 2:
                            _dropLv_ToUse = _pmi != null && _pmi.mData.race == 2 ? new int[] { 1 } : new int[] { 1, 1, 1, 1, 1, 1 };
                            _dropRaceGem_ToUse = _pmi != null && _pmi.mData.race == 2 ? new int[1] : new int[6];
                            _dropElement_ToUse = _pmi != null && _pmi.mData.race == 2 ? new[] { _pmi.mData.mElement } : _dropElement_ToUse;
                            _shouldIgnoreFloorLimitation_ToUse = _pmi != null && _pmi.mData.race == 2;
                            break;
                        case 3:
                            break;
                        case 4:
                            break;
                        // Example: with 10 gems erased, loop positions 0 to 5 after the shuffle
                        // drop level-2 element-2 gems with no floor limit, and positions 6 to 9
                        // use the configured drops.
                        case 5:
                            if (i < 6)
                            {
                                _dropLv_ToUse = new int[] { 2 };
                                _dropRaceGem_ToUse = new int[1];
                                _dropElement_ToUse = new[] { 2 };
                                _shouldIgnoreFloorLimitation_ToUse = true;
                            }
                            break;
                        case 6:
                            break;
                        case 7:
                            _dropElement_ToUse = new[] { _pmi.mData.mElement };
                            break;
                        case 8:
                            break;
                        case 9:
                            _dropElement_ToUse = new[] { _pmi.mData.mElement };
                            break;
                        // Gems in the caster's own column drop element 3 at level 1 with no floor
                        // limit; pattern 10 passes race-gem value 0 and pattern 11 passes 1.
                        case 10:
                            if (_pmi == _defaultPlayerMonsterInstance)
                            {
                                _dropElement_ToUse = new[] { 3 };
                                _dropRaceGem_ToUse = new int[1];
                                _dropLv_ToUse = new[] { 1 };
                                _shouldIgnoreFloorLimitation_ToUse = true;
                            }
                            break;
                        case 11:
                            if (_pmi == _defaultPlayerMonsterInstance)
                            {
                                _dropElement_ToUse = new[] { 3 };
                                _dropRaceGem_ToUse = new[] { 1 };
                                _dropLv_ToUse = new[] { 1 };
                                _shouldIgnoreFloorLimitation_ToUse = true;
                            }
                            break;
                        // Only the erased gem with the highest index in its column keeps the
                        // configured drops and skips the floor limit; every other erased gem in
                        // that column gets the default six-way random drop.
                        case 12:
                            bool _is_this_gem_near_get_erased = false;
                            // Treats indices as rows of six: it walks from 24 plus the column down
                            // by 6. Example: erased 7 and 19 in column 1, the scan checks 25 and
                            // then 19, so 19 keeps the special drop and 7 does not.
                            for (int j = 24 + (_eraseGemIndex[i] % 6); j >= 0; j = j - 6)
                            {
                                if (_eraseGemIndex.IndexOf(j) != -1)
                                {
                                    _is_this_gem_near_get_erased = _eraseGemIndex[i] == j;
                                    break;
                                }
                            }
                            _dropElement_ToUse = _is_this_gem_near_get_erased ? _dropElement_ToUse : new[] { 1, 2, 3, 4, 5, 6 };
                            _dropLv_ToUse = _is_this_gem_near_get_erased ? _dropLv_ToUse : new[] { 1, 1, 1, 1, 1, 1 };
                            _dropRaceGem_ToUse = _is_this_gem_near_get_erased ? _dropRaceGem_ToUse : new int[6];
                            _shouldIgnoreFloorLimitation_ToUse = _is_this_gem_near_get_erased;
                            break;
                    }
                    break;
                case EraseMode.SPECIFIC_POS:
                    break;
                default:
                    break;
            }

            // The floor flag is inverted here, so a true ignore setting passes false.
            gem.changeRandomElement(8, -1, -1, _dropElement_ToUse, _dropLv_ToUse, !_shouldIgnoreFloorLimitation_ToUse, _dropRaceGem_ToUse);
            gem.myR.enabled = true;
            SetPuzzleGemChildrenActive(gem);
            Labyrinth.AmendDropGem(gem);
        }

        // The board is saved after all refills are assigned and before the drop starts.
        RestoreGameplay.SaveGame(false);
        MovePuzzleGem.checkDetectWhenFinish = false;
        Puzzle.MoveGemDown();
        SkillInstance.EndUseChangeElementSkillEvent(this, _defaultPlayerMonsterInstance);

        // When the after-drop skill can be used, it fires 0.55 s after the drop and buttons return
        // 0.2 s later; otherwise buttons return after 0.5 s.
        if (_AS_AfterNewGemDown != null && _AS_AfterNewGemDown.CheckCanUse())
        {
            yield return new WaitForSeconds(0.55f);
            _AS_AfterNewGemDown.Activate(_defaultPlayerMonsterInstance);
            yield return new WaitForSeconds(0.2f);
            GUILibObject.EnableGUIButton();
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            GUILibObject.EnableGUIButton();
        }
    }

    /// <summary>
    /// Starts the destroy coroutine and a short-lived effect for every selected gem, and adds each
    /// gem's rate to _damagePercent when an attack or recover will follow. Example: three level-1
    /// and two level-2 gems at the default rates give 3×0.5 + 2×1.5 = 4.5.
    /// </summary>
    private void EraseGem()
    {
        // The sound plays once per use, not once per gem.
        if (_eraseGemIndex.Count > 0)
        {
            AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.skill_freeze));
        }


        for (var i = 0; i < _eraseGemIndex.Count; i++)
        {
            var gem = Puzzle.protectedInstance.puzzleGems[_eraseGemIndex[i]];
            if (_willAttack || _willRecover)
            {
                _damagePercent += (gem.gemLv == 2) ? _ratePerEraseLv2Gem : _ratePerEraseLv1Gem;
            }
            CoroutineControl.instance.StartCoroutine(DestoryPuzzle(_eraseGemIndex[i]));

            // The effect is chosen by gem.element, placed one unit nearer on z than the gem, and
            // destroyed after 0.5 s.
            Object.Destroy(
                Object.Instantiate(puzzleEffect[gem.element], gem.myT.position + new Vector3(0, 0, -1),
                                Quaternion.identity) as GameObject, 0.5f);
        }
    }

    /// <summary>
    /// After a 0.5 s wait it hits each battle-zone enemy once for caster attack × _damagePercent,
    /// for example 1000 attack × 4.5 = 4500 before Hurt applies its own rules, and then hands on to
    /// recover or refill.
    /// </summary>
    IEnumerator StartAttack()
    {
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
        {
            // Resolved per enemy; -1 means the caster's element and any other value is used as
            // given.
            int _damageElement_ToUse = _damageElement;
            switch (_damageElement_ToUse)
            {
                case -1:
                    _damageElement_ToUse = _defaultPlayerMonsterInstance.mData.mElement;
                    break;
                default:
                    break;
            }
            Labyrinth.DoSingleAttackPredit(
                Labyrinth.BattleZoneEnemy[i].Hurt((_defaultPlayerMonsterInstance.mData.mAttack * _damagePercent),
                                                _damageElement_ToUse,
                                                _defaultPlayerMonsterInstance,
                                                ignoreOtherFactor: true,
                                                hurtEffect: SkillInstance.lab.GetEffect2(_damageElement_ToUse),
                                                shouldShowNegativeEffectTiming: true,
                                                do_Skip_Resist_Guard_Check: true,
                                                ignoreReduceHurtSkill: false,
                                                show_turnNumOffset: 8
                                                , dont_Invert: true),
                Labyrinth.BattleZoneEnemy[i]);

            // Enemies that the hit marked waitingToDie start their death coroutine with a 1 s
            // argument.
            if (Labyrinth.BattleZoneEnemy[i].waitingToDie)
            {
                CoroutineControl.instance.StartCoroutine(Labyrinth.BattleZoneEnemy[i].Die(1f));
            }
        }


        if (_willRecover)
        {
            ActiveSkillControl.instance.StartCoroutine(StartRecover(_damagePercent, _defaultPlayerMonsterInstance));
        }
        else
        {
            ActiveSkillControl.instance.StartCoroutine(StartMoveGemDown());
        }
    }

    /// <summary>
    /// Heals the player from _damagePercent, unless HP is already full, and then starts the refill
    /// either way.
    /// </summary>
    IEnumerator StartRecover()
    {
        yield return new WaitForSeconds(0.5f);

        float _addHPMultiplier = _damagePercent;

        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.skill_recoverHP));
        if (PlayerData.instance.mMaxHP != PlayerData.instance.mCurrentHP)
        {
            //Totally full HP regain
            if (_addHPMultiplier > 1000f)
            {
                // The missing amount plus 0.1 goes to HPRecover, while the display shows only the
                // exact missing amount.
                Labyrinth.playerHealingDisplayHandler.GetHeal(PlayerData.instance.mMaxHP - PlayerData.instance.mCurrentHP, false, false, false);
                CoroutineControl.instance.StartCoroutine(HPRecover(PlayerData.instance.mMaxHP - PlayerData.instance.mCurrentHP + 0.1f));
            }
            else if (_addHPMultiplier < 1)
            {
                // Multipliers below 1 heal a fraction of max HP. Example: 0.5 with 2000 max HP
                // heals 1000.
                Labyrinth.playerHealingDisplayHandler.GetHeal(PlayerData.instance.mMaxHP * _addHPMultiplier, false, false, false);
                CoroutineControl.instance.StartCoroutine(HPRecover(PlayerData.instance.mMaxHP * _addHPMultiplier));
            }
            else
            {
                // Multipliers from 1 up to 1000 scale the caster's mRecover. Example: 400 × 4.5 =
                // 1800.
                float _actualHPValue = _defaultPlayerMonsterInstance.mData.mRecover * _addHPMultiplier;
                Labyrinth.playerHealingDisplayHandler.GetHeal(_actualHPValue, false, false, false);
                CoroutineControl.instance.StartCoroutine(_HPRecover(_actualHPValue));
            }

            // The full-HP flash is decided by mRecover × multiplier against the missing HP,
            // whichever of the three heal branches ran.
            if ((_defaultPlayerMonsterInstance.mData.mRecover * _addHPMultiplier) >= (PlayerData.instance.mMaxHP - PlayerData.instance.mCurrentHP))
            {
                CoroutineControl.instance.StartCoroutine(_FullHPRecover());
            }
        }
        ActiveSkillControl.instance.StartCoroutine(StartMoveGemDown());
        yield break;
    }

    /// <summary>
    /// Applies the heal 0.6 s after being started, together with its effect, closes the healing
    /// display 0.1 s later and saves the game.
    /// </summary>
    IEnumerator _HPRecover(float hpr)
    {
        yield return new WaitForSeconds(.6f);
        SkillInstance.lab.HpERcoverEffectPlay();
        SkillInstance.lab.ApplyEffectToPlayer(hpr, false, false);
        yield return new WaitForSeconds(.1f);
        Labyrinth.playerHealingDisplayHandler.EndDisplay();
        RestoreGameplay.SaveGame(false);
        yield break;
    }

    /// <summary>
    /// Waits 0.7 s, then adds a colour animation to the HP bar that flashes it from opaque to
    /// half-transparent and back.
    /// </summary>
    IEnumerator _FullHPRecover()
    {
        yield return new WaitForSeconds(.7f);

        Color[] aimFlashList2 = new[]
        {
            new Color(1, 1, 1, 1),
            new Color(1, 1, 1, 0.5f),
            new Color(1, 1, 1, 1)
        };
        Labyrinth.newHPBarT.gameObject.AddComponent<Animate_TKSpriteColor>().init(aimFlashList2, 0.5f, CurveMode.linear, 1, AniEndAction.none);
        yield break;
    }
}
