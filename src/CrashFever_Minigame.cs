/*
 * Runs a timed chain-and-pop minigame in which physics-driven runestones fall into a board, and
 * dragging a finger links touching stones of one element so they pop on release. _PreInitResources
 * builds the element pools and prefabs, _PreStart fills the board, and _Start subscribes four
 * per-frame handlers to UpdateControl.myEvent: input, refill, combo timeout and timer. A release
 * runs the DestroyRunestone coroutine, which scores the chain held in destroyRunestone and pops
 * it, and it may turn the last stone into a big one. The chain list is filled by
 * CrashFever_Runestone through the static instance, so _instance must be set before any stone is
 * raycast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrashFever_Minigame : CommonSpecialMiniGame
{
    private static CrashFever_Minigame _instance;
    const float gameTime = 20f;
    float timePassed;

    const int score_eachDestroyedSmallRunestone = 14;
    const int score_eachDestroyedBigRunestone = 50;
    /// <summary>
    /// ShowLastRunestoneNumberWhenHover compares the chain length against this value.
    /// </summary>
    const int minimumLinksRequiredToDestory = 1;
    /// <summary>
    /// A chain whose last stone sits at index 5 or later (six or more stones) turns that stone big
    /// instead of popping it, unless the chain began on a big stone.
    /// </summary>
    const int minimumRunestoneToCreateBigRunestone = 6;
    /// <summary>
    /// DropRunestone tops the board back up to this count every frame, so each popped stone is
    /// replaced on the next refill.
    /// </summary>
    const int maxNumofRunestoneInBoard = 80;

    int combo;
    Collider2D currentPressedRunestoneCollider;
    
    bool isDestroying;

    float lastDestroyTime;

    CrashFever_Minigame_PrefabManager cf_prefab;

    /// <summary>
    /// Holds every live stone by element. DropOneRunestone adds to it, DestroyRunestone removes
    /// popped stones, and DestroyAllRunestones empties it.
    /// </summary>
    public Dictionary<Element.ID, List<CrashFever_Runestone>> runestonePoolList;
    /// <summary>
    /// Holds the current chain in selection order, filled by
    /// CrashFever_Runestone.SetNextRaycastedRunestoneEffect. Index 0 is the touched stone, and a
    /// list position plus one is the number shown on that stone.
    /// </summary>
    public List<CrashFever_Runestone> destroyRunestone;



    public Material runestoneMaterial;
    public PhysicsMaterial2D runestonePhyMat;
    public static GameObject runestoneLinePathT;

    public static Color[] canDestroyDisplayNumberColor = { new Color(1, 1, 1),
                                                           new Color(0, 0.7529f, 1),
                                                           new Color(1, 0.2784f, 0.2784f),
                                                           new Color(0.5492f, 1, 75f/255),
                                                           new Color(1, 1, 0),
                                                           new Color(196f/255, 103f/255, 1)};

    Color noDestroyDisplayNumberColor = new Color(170f/255, 0, 0);

    public static Vector3 smallRunestoneScale = new Vector3(0.5f, 0.5f, 0.5f);
    public static Vector3 largeRunestoneScale = new Vector3(0.8f, 0.8f, 0.8f);


    public int numofRaysForRaycast = 12;
    public float raycastDistanceMultiplierForSmallRunestone = 1.3f;
    public float raycastDistanceMultiplierForBigRunestone = 1.1f;

    /// <summary>
    /// Indexed by the element's int value in CreateLinks. Entry 0 has alpha 0, and the others draw
    /// at 0.75 alpha.
    /// </summary>
    public static Color[] pathColor = { new Color(1, 1, 1, 0), new Color(0,192f/255f,1f, 0.75f), new Color(1f, 71f/255f, 71f/255f, 0.75f), new Color(0.5492f, 1f, 75f/255f, 0.75f), new Color(1f, 1f, 0f, 0.75f), new Color(196f/255f, 103f/255f, 1f, 0.75f) };

    public static CrashFever_Minigame instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            return null;
        }
    }


    #region Initialisation...

    /// <summary>
    /// _instance is set first because the runestones reach this object through the static instance
    /// while they build chains.
    /// </summary>
    protected override void _PreInitResources()
    {
        _instance = this;
        MiniGame.ZLayer.InitSlicingMiniGame();
        MiniGame.ZLayer.backgroundUIEffect = 15;
        miniGameUI.SwitchBackground(MiniGameUI.Background.Slice);

        base._PreInitResources();

        allowedTime = gameTime;

        InitialiseMinigame();
    }

    private void InitialiseMinigame()
    {
        runestonePhyMat = (PhysicsMaterial2D)Resources.Load("Materials/RunestonePhyMat");
        runestoneMaterial = MaterialLib.puzzleMat;
        destroyRunestone = new List<CrashFever_Runestone>();

        runestonePoolList = new Dictionary<Element.ID, List<CrashFever_Runestone>>()
        {
            {Element.ID.WATER, new List<CrashFever_Runestone>()},
            {Element.ID.FIRE, new List<CrashFever_Runestone>()},
            {Element.ID.GRASS, new List<CrashFever_Runestone>()},
            {Element.ID.LIGHT, new List<CrashFever_Runestone>()},
            {Element.ID.DARK, new List<CrashFever_Runestone>()}
        };

        isDestroying = false;
        runestoneLinePathT = (GameObject)Resources.Load("Prefab/CF_PathLine");

        // The spawned prefab supplies runestonePoolT, the parent transform for all stones and
        // split pieces, and _DestroyAll destroys it.
        cf_prefab = ((GameObject)Instantiate(Resources.Load("Prefab/CF_Prefab"))).GetComponent<CrashFever_Minigame_PrefabManager>();
    }

    /// <summary>
    /// DropRunestone loops until the board holds maxNumofRunestoneInBoard stones, so the whole
    /// starting board appears in a single frame.
    /// </summary>
    IEnumerator GenerateStartBoard()
    {
        DropRunestone();

        yield break;
    }

    protected override void _PreStart()
    {
        base._PreStart();
        CoroutineControl.instance.StartCoroutine(GenerateStartBoard());
    }

    #endregion

    #region Start and loop

    /// <summary>
    /// Score, combo, gear and strengthen flags are reset before base._Start. The handlers are then
    /// added, and a multicast delegate runs them in the order they were added: input, refill, idle
    /// check, then timer.
    /// </summary>
    protected override void _Start()
    {
        score = 0;
        combo = 0;
        gear = 0;
        timePassed = 0f;

        for (int i = 0; i < changePuzzleToStrengthened.Length; i++)
        {
            changePuzzleToStrengthened[i] = false;
        }

        base._Start();

        lastDestroyTime = Time.timeSinceLevelLoad;
        UpdateControl.myEvent += InputCheck;
        UpdateControl.myEvent += DropRunestone;
        UpdateControl.myEvent += CheckIfIdleTimeForResetCombo;
        UpdateControl.myEvent += TimeCount;
    }

    /// <summary>
    /// Indexed by element int value; a chain that creates a big stone sets its element's flag, and
    /// _End reads the flags to upgrade puzzle gems.
    /// </summary>
    bool[] changePuzzleToStrengthened = new bool[7];
    private void TimeCount()
    {
        timePassed += Time.deltaTime;
        // When time runs out during a pop, the timer simply tries again next frame. The handlers
        // are removed before StartEndMiniGame, so the end sequence is started only once.
        if (timePassed >= allowedTime)
        {
            if (isDestroying)
            {
                return;
            }
            else
            {
                UpdateControl.myEvent -= InputCheck;
                UpdateControl.myEvent -= CheckIfIdleTimeForResetCombo;
                UpdateControl.myEvent -= DropRunestone;
                UpdateControl.myEvent -= TimeCount;
                StartEndMiniGame();
            }
        }
    }

    protected override void _End()
    {
        base._End();

        // Each puzzle gem whose element was flagged becomes level 2 and is refreshed through
        // changeElement with its own element.
        for (int i = 0; i < Puzzle.instance.puzzleGems.Length; i++)
        {
            if (changePuzzleToStrengthened[Puzzle.instance.puzzleGems[i].element])
            {
                Puzzle.instance.puzzleGems[i].gemLv = 2;
                Puzzle.instance.puzzleGems[i].changeElement(Puzzle.instance.puzzleGems[i].element);
            }
        }

        runestoneMaterial.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Removes the same four handlers that _Start and TimeCount use; removing a handler that is no
    /// longer subscribed leaves the delegate unchanged.
    /// </summary>
    protected override void _DestroyForEachMiniGame()
    {
        DestroyAllRunestones();
        UpdateControl.myEvent -= InputCheck;
        UpdateControl.myEvent -= CheckIfIdleTimeForResetCombo;
        UpdateControl.myEvent -= DropRunestone;
        UpdateControl.myEvent -= TimeCount;

        base._DestroyForEachMiniGame();
    }

    protected override void _DestroyAll()
    {
        DestroyAllRunestones();
        
        Destroy(cf_prefab.gameObject);
        _instance = null;
        base._DestroyAll();
    }

    void DestroyAllRunestones()
    {
        destroyRunestone.Clear();
        // Iterates the element enum from WATER to DARK, which assumes that range covers exactly
        // the five dictionary keys.
        for (Element.ID elementID = Element.ID.WATER; elementID <= Element.ID.DARK; elementID++)
        {
            foreach (CrashFever_Runestone runestone in runestonePoolList[elementID])
            {
                Destroy(runestone.gameObject);
            }
            runestonePoolList[elementID].Clear();
        }
    }

    int CountTotalRunestone()
    {
        int total = 0;
        for (Element.ID elementID = Element.ID.WATER; elementID <= Element.ID.DARK; elementID++)
        {
            total += runestonePoolList[elementID].Count;
        }
        return total;
    }

    #endregion

    #region Input...

    /// <summary>
    /// Only the first touch is read; any further fingers are ignored.
    /// </summary>
    public static bool GetFirstTouchForMultiTouch()
    {
        return (Input.touchCount >= 1
            && (Input.touches[0].phase == TouchPhase.Began
            || Input.touches[0].phase == TouchPhase.Moved));
    }

    public static bool CheckReleaseTouch()
    {
        return (Input.touchCount >= 1 && Input.touches[0].phase == TouchPhase.Ended);
    }

    /// <summary>
    /// While the finger is down, all stones are frozen and the chain is rebuilt under it each
    /// frame. On release the chain is handed to DestroyRunestone, and isDestroying blocks both
    /// paths until that coroutine finishes.
    /// </summary>
    void InputCheck()
    {
        if (GetFirstTouchForMultiTouch() && !isDestroying)
        {
            ChangeAllPhysics(false);
            CheckTappedRunestone();
        }
        else if (CheckReleaseTouch() && !isDestroying)
        {
            currentPressedRunestoneCollider = null;
            CoroutineControl.instance.StartCoroutine(DestroyRunestone());
        }
    }
        
    void DropRunestone()
    {
        // Each DropOneRunestone call adds one stone to a pool, so the loop ends after exactly the
        // shortfall.
        while (CountTotalRunestone() < maxNumofRunestoneInBoard)
        {
            DropOneRunestone();
        }
    }

    void DropOneRunestone()
    {
        // Random.Range with ints excludes the upper bound, giving values 1 to 5, and each must be
        // a key of runestonePoolList.
        Element.ID elementID = ((Element.ID)UnityEngine.Random.Range(1, 6));

        // Spawn points are local to runestonePoolT, from x 0.5 to 3.5 and y 2 to 3, and the stones
        // then fall under their Rigidbody2D.
        float posX  = UnityEngine.Random.Range(0.5f, 3.5f);
        float posY = UnityEngine.Random.Range(2f, 3f);

        runestoneMaterial.color = new Color(1, 1, 1, 1);
        CrashFever_Runestone rs = CrashFever_Runestone.Create(elementID, runestoneMaterial, runestonePhyMat, cf_prefab.runestonePoolT);
        runestonePoolList[elementID].Add(rs);
        rs.gameObject.transform.localPosition = new Vector3(posX, posY, 0);
        rs.gameObject.transform.localScale = smallRunestoneScale;
    }

    void CheckTappedRunestone()
    {

        // Converts the touch from pixels to world units: x is offset from the screen's left edge,
        // and y is shifted so it is measured up from the bottom (top minus height).
        float posX = (InputHandler.mousePosition.x * camControl.pixelToWorldPos + camControl.wholeScreenLeft);
        float posY = (InputHandler.mousePosition.y * camControl.pixelToWorldPos + camControl.wholeScreenTop - camControl.wholeScreenHeight);

        float distance = 10f;
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(posX, posY), new Vector3(0, 0, 1), distance);
        if (hit.collider != null && hit.collider.gameObject.GetComponent<CrashFever_Runestone>() != null)
        {
            // The chain is rebuilt only when the finger reaches a stone that is not already
            // chained, or a different collider than last time. Holding still keeps the existing
            // chain.
            if (!hit.collider.gameObject.GetComponent<CrashFever_Runestone>().isRaycasted || currentPressedRunestoneCollider != hit.collider)
            {
                currentPressedRunestoneCollider = hit.collider;
                ResetRaycast();
                StartRaycast(hit.collider);
            }
        }
        else
        {
            // Moving the finger off every stone discards the chain, so a release there pops
            // nothing.
            ResetRaycast();
        }
    }
        
    void StartRaycast(Collider2D hitRunestone)
    {
        if (hitRunestone.gameObject.GetComponent<CrashFever_Runestone>() != null)
        {
            CrashFever_Runestone hitRS = hitRunestone.gameObject.GetComponent<CrashFever_Runestone>();
            // The touched stone always enters the chain first. It gets a number and a link only
            // when it is small, while a big start stone is chained without a label.
            hitRS.SetNextRaycastedRunestoneEffect(hitRS, !hitRS.isBig);
            hitRunestone.gameObject.GetComponent<CrashFever_Runestone>().RaycastFromThis(true);
            ShowLastRunestoneNumberWhenHover();
        }
    }

    /// <summary>
    /// Commits the label text of the most recently chained stone so the number shows while
    /// hovering.
    /// </summary>
    void ShowLastRunestoneNumberWhenHover()
    {
        if (destroyRunestone.Count > 0)
        {
            CrashFever_Runestone lastRS = destroyRunestone[destroyRunestone.Count - 1];
            if (destroyRunestone.Count == 0)
            {
                return;
            }
            else if (destroyRunestone.Count >= 2 && destroyRunestone.Count <= minimumLinksRequiredToDestory - 1)
            {
                lastRS.destroyNumberOrder.color = noDestroyDisplayNumberColor;
                lastRS.destroyNumberOrder.Commit();
            }
            else if (destroyRunestone.Count == 1 || destroyRunestone.Count >= 1)
            {
                lastRS.destroyNumberOrder.Commit();
            }
        }
    }

    void ResetRaycast()
    {
        if (destroyRunestone.Count == 0)
        {
            return;
        }
        else
        {
            // Walks backward so RemoveAt does not shift entries still to be visited. Each stone is
            // restored before it leaves the list, and the list ends empty.
            for (int i = destroyRunestone.Count - 1; i >= 0; i--)
            {
                if (destroyRunestone[i].gameObject != null)
                {
                    destroyRunestone[i].ResetRaycastOnThisRunestone();
                }
                destroyRunestone.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// An empty chain only unfreezes physics. Otherwise the chain is scored first, so the combo
    /// multiplier uses the old combo and increments after. Stones are then popped while
    /// isDestroying holds off input and the game end.
    /// </summary>
    IEnumerator DestroyRunestone()
    {
        if (destroyRunestone.Count == 0)
        {
            ChangeAllPhysics(true);
            yield break;
        }
        else if (destroyRunestone.Count == 1 || destroyRunestone.Count >= 1)
        {
            CalculateScore();
            // Read before the loop because the stone at index 0 is destroyed on the first pass.
            bool isfirstRunestoneBig = destroyRunestone[0].isBig;

            lastDestroyTime = Time.timeSinceLevelLoad;

            isDestroying = true;
            ShowWholeRunestoneNumber();

            // Shows the full set of chain numbers for 0.1 s before anything pops.
            yield return new WaitForSeconds(0.1f);
            
            for (int i = 0; i < destroyRunestone.Count; i++)
            {
                // Example: with 7 stones, i = 6 is last and 6 ≥ 5, so that stone turns big and
                // stays in its pool. With 5 stones, i = 4 < 5, so all five pop.
                if (i == destroyRunestone.Count - 1 && i >= minimumRunestoneToCreateBigRunestone - 1 && !isfirstRunestoneBig)
                {
                    destroyRunestone[i].ChangeToBigRunestone();
                    changePuzzleToStrengthened[(int)destroyRunestone[i].element] = true;
                    break;
                }
                else
                {
                    // The stone leaves its pool before being destroyed, so CountTotalRunestone
                    // drops and the refill replaces it on the next frame.
                    runestonePoolList[destroyRunestone[i].element].Remove(destroyRunestone[i]);
                    destroyRunestone[i].initSplitEffect(cf_prefab.runestonePoolT);
                    destroyRunestone[i].Split();
                    // Only even chain positions play a sound; PlayDestroySFX maps the position to
                    // a clip.
                    if (i % 2 == 0)
                    {
                        PlayDestroySFX(i);
                    }
                    Destroy(destroyRunestone[i].gameObject);
                    // Small-start chains pop one stone every 0.03 s, while a chain started on a
                    // big stone pops all at once.
                    if (!isfirstRunestoneBig)
                    {
                        yield return new WaitForSeconds(0.03f);
                    }
                }
            }
            
        }
        else
        {
            foreach (CrashFever_Runestone rs in destroyRunestone)
            {
                rs.ResetRaycastOnThisRunestone();
            }
        }
        destroyRunestone.Clear();
        // Physics is released only after the list is cleared and popping is done, and then
        // isDestroying reopens input.
        ChangeAllPhysics(true);

        isDestroying = false;
        yield break;
    }

    void ShowWholeRunestoneNumber()
    {
        foreach (CrashFever_Runestone previouslyDestroyedRS in destroyRunestone)
        {
            if (previouslyDestroyedRS.destroyNumberOrder != null)
            {
                previouslyDestroyedRS.destroyNumberOrder.Commit();
            }
        }
    }

    /// <summary>
    /// Each small stone is worth 14 and each big stone 50, multiplied by 1.2^combo with the combo
    /// capped at 11. For example, 6 small stones at combo 2 give 84 × 1.44 = 120.96, truncated to
    /// 120.
    /// </summary>
    void CalculateScore()
    {
        float scoreToBeAdded = 0f;

        int numlargeRunestones = 0;
        int numSmallRunestones = 0;

        foreach (CrashFever_Runestone rs in destroyRunestone)
        {
            if (rs.isBig)
            {
                numlargeRunestones++;
            }
            else
            {
                numSmallRunestones++;
            }

            scoreToBeAdded += rs.isBig ? score_eachDestroyedBigRunestone : score_eachDestroyedSmallRunestone;
        }

        if (combo != 0)
        {
            scoreToBeAdded *= Mathf.Pow(1.2f, Mathf.Min(combo, 11));
        }
        
        score += (int)scoreToBeAdded;
        int[] requiredGears = MiniGame_FloorAttribute.instance.requiredScoresToActivateSkills;
        // Assumes the three thresholds ascend. Because score only grows, gear can rise but never
        // falls within a game.
        if (score >= requiredGears[2])
        {
            gear = 3;
        }
        else if (score >= requiredGears[1])
        {
            gear = 2;
        }
        else if (score >= requiredGears[0])
        {
            gear = 1;
        }
        combo++;
        miniGameUI.SetScore(score, combo, gear);
    }

    void CheckIfIdleTimeForResetCombo()
    {
        // After 3 s without a pop the combo drops to 0; this runs every frame, so the UI is
        // refreshed each frame while idle.
        if (Time.timeSinceLevelLoad >= lastDestroyTime + 3f)
        {
            combo = 0;
            miniGameUI.SetScore(score, combo, gear);
        }
    }

    /// <summary>
    /// Dragging uses FreezeAll so stones hold still while the chain is traced, and None restores
    /// full physics.
    /// </summary>
    void ChangeAllPhysics(bool onOff)
    {
        for (Element.ID elementID = Element.ID.WATER; elementID <= Element.ID.DARK; elementID++)
        {
            foreach (CrashFever_Runestone rs in runestonePoolList[elementID])
            {
                if (onOff)
                {
                    rs.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                }
                else
                {
                    rs.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                }
            }
        }
    }

    void PlayDestroySFX(int index)
    {
        // The chain index is shifted down by one and clamped to clip 9 when out of range. For
        // example, i = 0 gives 9, i = 4 gives 3, and i = 12 gives 11, which becomes 9.
        index--;
        if (index < 0 || index > 9)
        {
            index = 9;
        }
        AudioController.sfx.Play(Sound1.instance.combo[index], true);
    }
    #endregion
}
