/*
 * Fills one pooled row of a floor list from the Floor held in data. _Init runs each time the row
 * is bound. It sets stars and diamonds, builds a strip of drop icons, creates the floor's monster
 * icon and the ranking icon, and picks a status badge and panel type. It then hands off to one of
 * three text layouts: stage purchase, locked or normal. Because rows are reused, each step
 * re-shows or re-hides the parts it owns. The arrow buttons move a window over the drops and
 * rebuild it through _SetDrops, sharing index, init, tempMax and scroll_page.
 */
using UnityEngine;
using System.Collections.Generic;

using System;

public class ScrollMenuOptionFloor : ScrollMenuOption
{
	/// <summary>
	/// Monster icon of the floor, created anew on each _Init and given to the panel.
	/// </summary>
	private CardIcon cardIcon;

	public TextContent title_TC;
    public TextContent stamina_TC;
    public TextContent waves_TC;
    public Transform freeText_T;
    public TextContent itemRequire_TC;

    public tk2dSprite itemRequire_Sprite;
    public GameObject itemRequire_GO;

	public tk2dSprite canAccess_Sprite;

    public tk2dSprite limitation_Sprite;

    public tk2dSprite status_Sprite;
    public string new_SpriteName;
    public string clear_SpriteName;
    public string extra_SpriteName;
    public string elite_SpriteName;
    public string awakening_SpriteName;

    /// <summary>
    /// Story item whose sprite marks an unmet requirement on elite floors; see
    /// SetWeeklyHellFloorConditionBoxText.
    /// </summary>
    public int storyItemIDForWeeklyHellFloor = 90;
    public Transform starContainer;
	/// <summary>
	/// Reused one-item list holding status_Sprite, passed to the star and diamond animation swaps;
	/// it is cleared before each use so the sprite appears only once.
	/// </summary>
	private List<tk2dSprite> state2Sprites = new List<tk2dSprite>();
    /// <summary>
    /// Created on first use by LoadFreeTextBox under freeText_T, then kept for later binds.
    /// </summary>
    private ScrollMenuOption_FreeTextBox scrollMenuOptionFreeTextBox;

    public Transform diamondContainer;

	private Status _status;

	/// <summary>
	/// single file check status:
	/// 0: doesn't know, didn't see it yet
	/// 1: new one
	/// 2: cleared
	/// 3: extra floor
	/// </summary>
	/// <value>The status.</value>
	public Status status
	{
		get
		{
			return _status;
		}
		set
		{
            // Stopping first means a reused row whose old status pulsed does not keep pulsing when
            // the new status is CLEAR or NONE.
            PresetAnimation.GetHeartBeat.Stop(status_Sprite);
			switch (value)
			{
			// CLEAR shows its sprite without the heartbeat; NEW, EXTRA, ELITE and AWAKENING below
			// also start it.
			case Status.CLEAR:
				_status = Status.CLEAR;
                status_Sprite.GetComponent<Renderer>().enabled = true;
				status_Sprite.spriteId = status_Sprite.GetSpriteIdByName(clear_SpriteName);
				break;
			case Status.NEW:
				_status = Status.NEW;
                PresetAnimation.GetHeartBeat.Start(status_Sprite);
                status_Sprite.GetComponent<Renderer>().enabled = true;
				status_Sprite.spriteId = status_Sprite.GetSpriteIdByName(new_SpriteName);
				break;
			case Status.EXTRA:
				_status = Status.EXTRA;
                PresetAnimation.GetHeartBeat.Start(status_Sprite);
                status_Sprite.GetComponent<Renderer>().enabled = true;
                status_Sprite.spriteId = status_Sprite.GetSpriteIdByName(extra_SpriteName);
				break;
            case Status.ELITE:
                _status = Status.ELITE;
                PresetAnimation.GetHeartBeat.Start(status_Sprite);
                status_Sprite.GetComponent<Renderer>().enabled = true;
                status_Sprite.spriteId = status_Sprite.GetSpriteIdByName(elite_SpriteName);
                break;
            case Status.AWAKENING:
                _status = Status.AWAKENING;
                PresetAnimation.GetHeartBeat.Start(status_Sprite);
                status_Sprite.GetComponent<Renderer>().enabled = true;
                status_Sprite.spriteId = status_Sprite.GetSpriteIdByName(awakening_SpriteName);
                break;
			// NONE is stored as NONE and only hides the renderer; the sprite id is left as it was.
			default:
				_status = Status.NONE;
                status_Sprite.GetComponent<Renderer>().enabled = false;
				break;
			}
		}
	}

    #region DropItemView
    public GameObject rankingParticles;

	/// <summary>
	/// Cast from data in _Init; the setters below read this field or the same object passed in.
	/// </summary>
	private Floor floor;
    /// <summary>
    /// Created once per row at myFirstIconLocalPos and afterwards only shown or hidden.
    /// </summary>
    private Icon rankingIcon;
    private FloorStars floorStars;
    private FloorDiamonds floorDiamonds;

    public GameObject drop_GO;
    public Transform dropIconInitPos;

    public SimpleMovementObject dropLeftArrow;
    public SimpleMovementObject dropRightArrow;

    public Button detectArea;

    public Transform scrollRoot_T;

    public tk2dUIMask leftMask;
    public tk2dUIMask rightMask;
    public Button leftArrow_Btn;
    public Button rightArrow_Btn;

    /// <summary>
    /// Parent object of the current drop icons; destroyed and rebuilt on each _SetDrops.
    /// </summary>
    private GameObject go;
    /// <summary>
    /// GameObjects of the icons in the current window, in left to right order.
    /// </summary>
    private List<GameObject> dropList;
    private iScroll_Horizon scroll;
    /// <summary>
    /// Pooled monster icons taken from CachedCardIconManager; they are handed back on rebuild
    /// rather than destroyed with go.
    /// </summary>
    private List<GridViewDataCardIcon> monsterList = new List<GridViewDataCardIcon>();
    private bool autoMoving;

    /// <summary>
    /// Gap in local units added before each drop icon and into the step width.
    /// </summary>
    private float dropIconPadding = 3f;

    private float QUICK_MOVE_LIMIT = 30f;
    private float MOVE_LIMIT = 100f;
    private float contentWidth = 450f;
    private int dragThreshold = 10;
    /// <summary>
    /// Last valid window start: drop count minus dragThreshold. Zero or less means both arrows stay
    /// hidden.
    /// </summary>
    private int scroll_page;
    /// <summary>
    /// Current window start chosen by the arrows, kept within 0..scroll_page.
    /// </summary>
    private int index;
    /// <summary>
    /// Step between icons, measured from the first icon built and then kept for the life of this
    /// row.
    /// </summary>
    private float iconXSize;

	private const float OptionPrefabWorldPosOriginX = -9835f;

	/// <summary>
	/// Local position of the ranking icon within the row.
	/// </summary>
	private Vector3 myFirstIconLocalPos = new Vector3(588, -22f, -20);
	private Vector3 mySecondIconLocalPos = new Vector3(588, -88f, -20);

    /// <summary>
    /// First drop index built by _SetDrops; tempMax is one past the last. The first window after
    /// _Init can span 12 drops, windows after an arrow tap span 10.
    /// </summary>
    private int init = 0;
    private int tempMax = 12;

    #endregion

    #region LIMITEDMEMBER
    int _isLimitedMember = 2;
    #endregion

    #region Function

    /// <summary>
    /// Rebinds the row to a new Floor. Status is set after _SetStars has wired status_Sprite into
    /// the star animation, and the offline check runs last so it overrides every earlier badge
    /// choice.
    /// </summary>
    protected override void _Init()
	{
		floor = (Floor)data;

        _SetStars(floor);
        //HOT FIX DEX-4334
        _SetDiamonds(floor);

        // The strip is hidden first. On the first bind, when scrollMenuOptionHeight is zero or
        // less, only _SetHeight runs and no icons are built. Later binds reset the window to start
        // at 0 and rebuild it.
        drop_GO.SetActive(false);

		//在pool的機制下，會有虛假顯示角色的狀況，為求保險，不論有無戰利品都檢查一遍
		if (scrollMenuOptionHeight <= 0)
            _SetHeight();
        else
        {
			//每次init都要重新清算，避免初次以外顯示錯誤之可能
            index = 0;
            scroll_page = 0;
            init = 0;
            // 12 is the size of the first window; arrow taps use windows of 10.
            tempMax = 12;
            _SetDrops();
        }

		// Built from a Card of floor.monsterId, then initialised with -1 and false before the
		// panel takes it.
		cardIcon = CardIcon.Create(new Card(floor.monsterId), null);

		if (rankingIcon == null)
		{
			rankingIcon = Icon.Create(transform, IconIndex.ICON146).SetCameraScale(false).SetScale(0.65f);
			rankingIcon.transform.localPosition = myFirstIconLocalPos;
		}
		// Multiplay and guild PVE lists never show the ranking icon or its particles; elsewhere
		// both follow isRankingAvailable.
		if (MultiPlay_FloorList_View.isMultiPlay || GuildPVE_NewMission_View.isPVE)
		{
			rankingIcon.SetActive(false);
			rankingParticles.SetActive(false);
		}
		else
		{
			rankingIcon.SetActive(floor.isRankingAvailable);
			rankingParticles.SetActive(floor.isRankingAvailable);
		}

        cardIcon.Init(new Card(floor.monsterId), -1, false);
        
        // The panel takes the icon object; the icon is then made non-interactive so taps pass
        // through to the row.
        _panel.SetIcon(cardIcon.gameObject);
		cardIcon.CleanLongTap();        
		
        cardIcon.passThrough = true;
        cardIcon.enableHover = false;

        // Badge priority: multiplay or PVE gets none, then cleared, elite, challenge (shown as
        // EXTRA), new, awakening. A cleared elite floor therefore shows CLEAR.
        if (MultiPlay_FloorList_View.isMultiPlay || GuildPVE_NewMission_View.isPVE)
        {
            status = Status.NONE;
        }
        else if (floor.isCleared)
        {
            status = Status.CLEAR;
        }
        else if (floor.isEliteFloor)
        {
            status = Status.ELITE;
        }
        else if (floor.isChallengeFloor)
        {
            status = Status.EXTRA;
        }
        else if (floor.isNew)
        {
			status = Status.NEW;
        }
        else if (floor.isAwakeningFloor)
        {
            status = Status.AWAKENING;
        }
        else
        {
            status = Status.NONE;
        }
        // Awakening and challenge floors use TYPE_D with a white shining border on the monster
        // icon, and awakening also shows limitation_Sprite. Other limited floors use TYPE_B, the
        // rest TYPE_A.
        if (floor.isAwakeningFloor)
        {
            limitation_Sprite.gameObject.SetActive(true);
            _panel.panelType = ScrollMenuOptionPanel.PanelType.TYPE_D;
            cardIcon.SetShinningBorder(true, Color.white);
        }
        else if (floor.isChallengeFloor)
        {
            limitation_Sprite.gameObject.SetActive(false);
            _panel.panelType = ScrollMenuOptionPanel.PanelType.TYPE_D;
            cardIcon.SetShinningBorder(true, Color.white);
        }
        else if (floor.haveLimitation)
        {
            limitation_Sprite.gameObject.SetActive(true);
            _panel.panelType = ScrollMenuOptionPanel.PanelType.TYPE_B;
        }
        else
        {
            limitation_Sprite.gameObject.SetActive(false);
            _panel.panelType = ScrollMenuOptionPanel.PanelType.TYPE_A;
        }       
	
		// Only a locked elite floor shows the free text box, so a reused option hides it first.
		if (scrollMenuOptionFreeTextBox != null)
		{
			scrollMenuOptionFreeTextBox.gameObject.SetActive(false);
		}

		// The stage purchase layout needs all of these: the floor's zone and the current zone are
		// both STAGE_PURCHASE, and the selected merchandise is a STAGE_PURCHASE reward whose
		// content equals this floor's stageId. Otherwise the lock flag chooses between the locked
		// and normal layouts.
		if ((floor.stage.zone.type == Zone.Type.STAGE_PURCHASE) && (Game.runtimeData.currentZone.type == Zone.Type.STAGE_PURCHASE) &&
            (Game.runtimeData.selectedMerchandise != null) && (Game.runtimeData.selectedMerchandise.merchandiseType == TOS.RewardType.STAGE_PURCHASE) &&
		    ((int)Game.runtimeData.selectedMerchandise.merchandiseContent == floor.stageId))
		{
			_SetStagePurchaseFloor(floor);
		}
		else
		{
			if (floor.isLocked)
			{
				_SetLockedFloor(floor);
			}
			else
			{
                _SetNormalFloor(floor);
			}
		}

		// Offline mode drops the badge, whatever was chosen above.
		if (OfflineModeManager.GetInstance().isOfflineMode)
		{
			status = Status.NONE;
		}
	}

	/// <summary>
	/// When the row leaves, stops the text toggle animations on the stamina and waves texts and
	/// forgets the drop icon list.
	/// </summary>
	public override void OnExitDidFinish()
	{
		base.OnExitDidFinish();

		PresetAnimation.ScrollMenuOptionTextToggle.Stop(stamina_TC);
		PresetAnimation.ScrollMenuOptionTextToggle.Stop(waves_TC);

        if (dropList != null)
            dropList.Clear();
        dropList = null;
        
	}

    private void _SetHeight()
    {
        // Floors with any drop get 170 so the strip fits, others 120.
        scrollMenuOptionHeight = floor.drops.Length > 0 ? 170f : 120f;
    }

    /// <summary>
    /// Rebuilds the drop strip for drops init..tempMax-1. With 25 drops, the first bind builds
    /// 0..11 and sets scroll_page to 15. A right tap moves to 10 and builds 10..19. Another right
    /// tap clamps 20 to 15 and builds 15..24, where the right arrow hides.
    /// </summary>
    private void _SetDrops()
    {
        //重算之前先刪除原有的
        if (go != null)
        {
            // Monster icons are released to the pool first; the other icons are destroyed along
            // with go.
            for (int i = 0; i < monsterList.Count; i++)
            {
                ResourcesManager.CachedCardIconManager.ReleaseIcon(monsterList[i]);
            }
            monsterList.Clear();
            GameObject.Destroy(go);
        }

        if (floor.drops.Length <= 0)
        {
            drop_GO.SetActive(false);
            scrollMenuOptionHeight = 120f;
            // The collider is 600 wide, centred at x 300, and sits half the row height below the
            // top: -60 for 120 and -85 for 170.
            gameObject.GetComponent<BoxCollider>().center = new Vector3(300, -60, 0);
            gameObject.GetComponent<BoxCollider>().size = new Vector3(600, scrollMenuOptionHeight, 0);
        }
        else
        {
            drop_GO.SetActive(true);
            scrollMenuOptionHeight = 170f;
            gameObject.GetComponent<BoxCollider>().center = new Vector3(300, -85, 0);
            gameObject.GetComponent<BoxCollider>().size = new Vector3(600, scrollMenuOptionHeight, 0);

            MenuIcon m = null;
            float vpos = 0;
            dropList = new List<GameObject>();
            go = new GameObject("dropListOf" + floor.floorId);
            go.transform.parent = dropIconInitPos;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
			// Clamps the window end to the drop count, e.g. 8 drops and tempMax 12 give 8.
			tempMax = Math.Min(floor.drops.Length, tempMax);
			for (int i = init; i < tempMax; i++)
            {
				int index = i;
                m = null;
                // Each loot type picks a MenuIcon type. MONSTER instead uses a pooled card icon
                // and leaves m null, so the shared block below is skipped for it.
                switch (floor.drops[index].loot)
                {
                    case Loot.Type.COIN:
                        m = MenuIcon.Create(MenuIcon.IconType.REWARD_COIN, go.transform);
                        break;
                    case Loot.Type.DIAMOND:
                        m = MenuIcon.Create(MenuIcon.IconType.DIAMOND, go.transform);
                        break;
                    case Loot.Type.MONSTER:
                        GridViewDataCardIcon c = ResourcesManager.CachedCardIconManager.GetIcon();
                        c.Init(new DataCardIcon(floor.drops[index].value, false));
                        c.CleanEvents();
                        c.enable = false;
                        c.passThrough = true;
                        c.enableHover = false;
                        c.gameObject.transform.parent = go.transform;

                        // Rare monster drops show a RARE label at double scale on the icon's
                        // bottom text.
                        if (floor.drops[index].isRare)
                        {
                            c.addOn.botTextMenuIcon.gameObject.SetActive(true);
                            c.addOn.botTextMenuIcon.SetSprite(c.normalCollectionData, "RARE");
                            c.addOn.botTextMenuIcon.gameObject.transform.localScale = Vector3.one*2f;
                            c.addOn.botTextMenuIcon.gameObject.transform.localPosition = Vector3.zero;
                        }
                        else
                        {
                            c.addOn.botTextMenuIcon.gameObject.SetActive(false);
                        }

                        monsterList.Add(c);
                        // Icons sit at vpos plus padding, and vpos then grows by iconXSize, e.g. a
                        // step of 48 puts icons at 3, 51 and 99.
                        c.gameObject.transform.localPosition = new Vector3(vpos + dropIconPadding, 0, 0);
                        c.gameObject.transform.localScale = Vector3.one * 0.45f;
                        if (iconXSize <= 0)
                        {
                            // The step is collider width times horizontal scale plus the 3 of
                            // padding, measured once.
                            iconXSize = c.GetComponent<BoxCollider>().size.x * c.localScaleX + dropIconPadding;
                        }
                        dropList.Add(c.gameObject);                        
                        // Colliders are off on both the wrapper and the inner card icon, so drop
                        // icons take no input.
                        c.GetComponent<BoxCollider>().enabled = false;
                        c.cardIcon.GetComponent<BoxCollider>().enabled = false;
						vpos += iconXSize;
                        break;
                    case Loot.Type.ITEM:
                        // Item drops map the drop value through storyIcon_IconType to pick the
                        // icon.
                        m = MenuIcon.Create(StoryItem.storyIcon_IconType[floor.drops[index].value], go.transform);
                        break;
					case Loot.Type.SOUL:
						m = MenuIcon.Create(MenuIcon.IconType.REWARD_SOUL, go.transform);
						break;
					case Loot.Type.GEM:
						m = MenuIcon.Create(MenuIcon.IconType.RUNE_DEFAULT, go.transform);
						break;
                    case Loot.Type.NONE:
                        m = MenuIcon.Create(MenuIcon.IconType.NONE, go.transform);
                        break;
                }
                if (m != null)
                {
                    m.CleanEvents();
                    m.enable = false;
                    m.passThrough = true;
                    m.enableHover = false;
                    m.gameObject.transform.localPosition = new Vector3(vpos + dropIconPadding, 0, 0);
                    m.gameObject.transform.localScale = Vector3.one * 0.45f;
                    dropList.Add(m.gameObject);                    
                    m.GetComponent<BoxCollider>().enabled = false;
					if (iconXSize <= 0)
					{
						iconXSize = m.GetComponent<BoxCollider>().size.x * m.localScaleX + dropIconPadding;
					}
					vpos += iconXSize;
                }
            }

            // Counted from dragThreshold: 25 drops give 15, while 10 or fewer give zero or less
            // and hide both arrows.
            scroll_page = floor.drops.Length - dragThreshold;
        }
        // Handlers and arrows are refreshed on every build, the empty case included, and both
        // masks are shown again.
        SetArrowAction();
        SetArrowVisible();
        leftMask.gameObject.SetActive(true);
        rightMask.gameObject.SetActive(true);
    }

    

	/// <summary>
	/// Creates the star widget once under starContainer, sets it up for the floor, then swaps its
	/// shown sprite animation with status_Sprite.
	/// </summary>
	private void _SetStars(Floor floor)
    {
        if (floorStars == null)
        {
            floorStars = FloorStars.Create();
            floorStars.transform.parent = starContainer.transform;
            floorStars.transform.localPosition = new Vector3(0, 0, 0);
        }

        floorStars.Setup(floor);
		state2Sprites.Clear();
		state2Sprites.Add(status_Sprite);
        floorStars.SwapSpriteAnimation(floorStars.shownSprite, state2Sprites.ToArray());
    }

    /// <summary>
    /// 有關活動連結問題的bug報告HOT FIX DEX-4334
    /// </summary>
    /// <param name="floor"></param>
    private void _SetDiamonds(Floor floor)
    {
        // The diamond widget is created once under diamondContainer. The animation swap with
        // status_Sprite runs only when the user's conditionFloorStatus has an entry for this
        // floor.
        if (floorDiamonds == null)
        {
            floorDiamonds = FloorDiamonds.Create();
            floorDiamonds.transform.parent = diamondContainer.transform;
            floorDiamonds.transform.localPosition = new Vector3(0, 0, 0);
        }

        floorDiamonds.Setup(floor);
        if (Game.runtimeData.user.conditionFloorStatus.ContainsKey(floor.floorId))
        {
            state2Sprites.Clear();
            state2Sprites.Add(status_Sprite);
            floorDiamonds.SwapSpriteAnimation(floorDiamonds.diamonds, state2Sprites.ToArray());
        }
    }

    /// <summary>
    /// Locked rows take no taps because the collider is off, and they show canAccess_Sprite. The
    /// stamina and waves texts are set to three empty lines, clearing text left from a previous
    /// bind.
    /// </summary>
    private void _SetLockedFloor(Floor floor)
	{
		collider.enabled = false;
		canAccess_Sprite.gameObject.SetActive(true);

        TextContent m_title_TC = title_TC;
        List<string> title_Text = new List<string>();

        // Elite floors show only the name, plus the requirement sprite and the free text naming
        // the required monster.
        if (floor.isEliteFloor)
        {
            title_Text.Add(floor.name);
            SetWeeklyHellFloorConditionBoxText();
            SetWeeklyHellFloorFreeText();
        }
        else
        {
            title_Text.Add(floor.name);
            title_Text.Add(Common.ColorText(floor.lockedMessage, 255, 0, 0, 255));
            if (floor.stage != null)
            {
                // Event stages add the end label once endTime has passed. Before that they add two
                // lines with the local start date and time, with hour and minute padded to two
                // digits, e.g. 9:05 becomes 09 and 05.
                if (floor.stage.type == Stage.Type.EVENT_STAGE || floor.stage.type == Stage.Type.EVENT_SCORE)
                {
                    bool isbeyond = false;
                    string time_str_month = string.Empty;
                    string time_str_hour = string.Empty;
                    string time_str_end = string.Empty;
                    DateTime temp_start = Common.getLocalDateTimeForDisPlay(floor.startTimeStamp);
                    if (floor.endTime < Common.UtcNow)
                    {
                        isbeyond = true;
                    }
                    time_str_month = Locale.t("DIALOG_402") + " " + Locale.t("LABEL_529", "@month", temp_start.Month, "@day", temp_start.Day);
                    time_str_hour = Locale.t("DIALOG_402") + " " + Locale.t("LABEL_863", "@hour", string.Format("{0:00}", temp_start.Hour), "@minute", string.Format("{0:00}", temp_start.Minute));
                    if (isbeyond)
                    {
                        time_str_end = Locale.t("LABEL_992");
                        // An empty localized end label adds no line.
                        if (!string.IsNullOrEmpty(time_str_end))
                        {
                            title_Text.Add(time_str_end);
                        }
                    }
                    else
                    {
                        title_Text.Add(time_str_month);
                        title_Text.Add(time_str_hour);
                    }
                }
            }
            // A trailing blank line is added, then the item requirement is hidden.
            title_Text.Add(string.Empty);
            itemRequire_TC.Text = string.Empty;
            itemRequire_Sprite.gameObject.SetActive(false);
            itemRequire_GO.SetActive(false);
        }
        string[] stamina_Text = new string[3] { string.Empty, string.Empty, string.Empty };
        string[] waves_Text = new string[3] { string.Empty, string.Empty, string.Empty };
        Common.SetNormalText(m_title_TC, title_Text.ToArray());
        Common.SetNormalText(stamina_TC, stamina_Text);
        Common.SetNormalText(waves_TC, waves_Text);
    }
    /// <summary>
    /// Open rows take taps. A required item whose id and amount are both above zero shows the
    /// amount and its sprite. Otherwise an elite floor shows the requirement sprite and hides the
    /// free text, and any other floor has the requirement cleared. Common.SetNormalFloor then fills
    /// title, stamina and waves.
    /// </summary>
    private void _SetNormalFloor(Floor floor)
    {
        collider.enabled = true;
        canAccess_Sprite.gameObject.SetActive(false);

        TextContent m_title_TC = title_TC;
        bool isStoryAward = false;
        if (floor.requiredItemId > 0 && floor.requiredItemAmount > 0)
        {
            itemRequire_TC.Text = floor.requiredItemAmount + string.Empty;
            itemRequire_Sprite.gameObject.SetActive(true);
            itemRequire_GO.SetActive(true);
            itemRequire_Sprite.SetSprite(StoryItem.GetSpriteName(floor.requiredItemId));
            isStoryAward = true;
        }
        else if (floor.isEliteFloor)
        {
            SetWeeklyHellFloorConditionBoxText();
            if (scrollMenuOptionFreeTextBox != null)
            {
                scrollMenuOptionFreeTextBox.gameObject.SetActive(false);
            }
        }
        else
        {
            itemRequire_TC.Text = string.Empty;
            itemRequire_GO.SetActive(false);
            itemRequire_Sprite.gameObject.SetActive(false);
        }
        Common.SetNormalFloor(floor, m_title_TC, stamina_TC, waves_TC, false, false);
    }

    /// <summary>
    /// Purchased stage row: the title is the floor name and the stamina line is cyan. The yellow
    /// waves lines depend on whether a purchase window is active.
    /// </summary>
    private void _SetStagePurchaseFloor(Floor floor)
    {
        collider.enabled = true;
        canAccess_Sprite.gameObject.SetActive(false);

        TextContent mtitle_TC = title_TC;
        List<string> title_Text = new List<string>();
        List<string> stamina_Text = new List<string>();
        List<string> waves_Text = new List<string>();
        title_Text.Add(floor.name);

        GameJSON.PurchasedStageData tempData = Game.runtimeData.GetSpecificPurchasedStageData(floor.stageId);

        // With no purchase data, or the current timestamp outside startTime..endTime, the row
        // shows the price and, unless stock is unlimited, the remaining count. Inside the window
        // it shows remaining plus this purchase's enterCount, and the time left until endTime.
        if ((tempData == null) || ((tempData != null) && ((Common.getTimeStamp() < tempData.startTime) || (Common.getTimeStamp() > tempData.endTime))))
        {
            waves_Text.Add(Common.ColorText(Locale.t("LABEL_17_1", "@num", Common.number(Game.runtimeData.selectedMerchandise.price)), new Color(1f, 1f, 0f)));
            if (!Game.runtimeData.selectedMerchandise.isInfiniteAmount)
                waves_Text.Add(Common.ColorText(Locale.t("LABEL_1169", "@num", Game.runtimeData.selectedMerchandise.remaining), new Color(1f, 1f, 0f)));
        }
        else
        {
            waves_Text.Add(Common.ColorText(Locale.t("LABEL_1169", "@num", Game.runtimeData.selectedMerchandise.remaining + tempData.enterCount), new Color(1f, 1f, 0f)));
            waves_Text.Add(Common.ColorText(Common.GetTimeLeftString(Common.timeDifference(Watchdog.GetDateTime(tempData.endTime), Common.UtcNow)), new Color(1f, 1f, 0f)));
        }

        stamina_Text.Add(Common.ColorText(Locale.t("LABEL_27_1", "@num", floor.stamina), 37, 240, 249));

        // Each text is written only when its reference is set.
        if (title_TC != null)
        {
            Common.SetNormalText(mtitle_TC, title_Text.ToArray());
        }

        if (waves_TC != null)
        {
            Common.SetNormalText(waves_TC, waves_Text.ToArray());
        }

        if (stamina_TC != null)
        {
            Common.SetNormalText(stamina_TC, stamina_Text.ToArray());
        }

        bool isStoryAward = false;
        // Same required item and elite handling as in _SetNormalFloor.
        if (floor.requiredItemId > 0 && floor.requiredItemAmount > 0)
        {
            itemRequire_TC.Text = floor.requiredItemAmount + string.Empty;
            itemRequire_Sprite.gameObject.SetActive(true);
            itemRequire_GO.SetActive(true);
            itemRequire_Sprite.SetSprite(StoryItem.GetSpriteName(floor.requiredItemId));
            isStoryAward = true;
        }
        else if (floor.isEliteFloor)
        {
            SetWeeklyHellFloorConditionBoxText();
            if (scrollMenuOptionFreeTextBox != null)
            {
                scrollMenuOptionFreeTextBox.gameObject.SetActive(false);
            }
        }
        else
        {
            itemRequire_TC.Text = string.Empty;
            itemRequire_GO.SetActive(false);
            itemRequire_Sprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the count text and hides its frame. The sprite of storyItemIDForWeeklyHellFloor shows
    /// only while the user lacks the monster this elite floor requires.
    /// </summary>
    private void SetWeeklyHellFloorConditionBoxText()
    {
        itemRequire_TC.Text = string.Empty;
        itemRequire_GO.SetActive(false);
        if (!floor.hasUserCollectedMonsterRequiredForWeeklyHellFloor())
        {
            itemRequire_Sprite.gameObject.SetActive(true);
            itemRequire_Sprite.SetSprite(StoryItem.GetSpriteName(storyItemIDForWeeklyHellFloor));
        }
        else
        {
            itemRequire_Sprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Loads the box on first use, shows it, and fills LABEL_933 with the name of the first
    /// challenge monster, so challengeMonsterIds must have at least one entry.
    /// </summary>
    private void SetWeeklyHellFloorFreeText()
    {
        if (scrollMenuOptionFreeTextBox == null)
        {
            LoadFreeTextBox();
        }
        scrollMenuOptionFreeTextBox.gameObject.SetActive(true);
        Monster m = new Monster(floor.challengeMonsterIds[0]);
        scrollMenuOptionFreeTextBox.Setup(Locale.t("LABEL_933", "@name", m.name));
    }

    private void LoadFreeTextBox()
    {
        scrollMenuOptionFreeTextBox = ResourcesManager.PrefabLoader.Load<ScrollMenuOption_FreeTextBox>(ResourcesManager.PrefabLoader.ID.ScrollMenuOption_FreeTextBox_Prefab, freeText_T,Vector3.zero);
    }

    #region DropItemView
    /// <summary>
    /// No arrows when scroll_page is zero or less; only the right arrow at index 0; only the left
    /// arrow when index equals scroll_page; both in between. Each arrow's sprite and its button
    /// change together.
    /// </summary>
    private void SetArrowVisible()
    {
        if (scroll_page <= 0)
        {
            dropLeftArrow.Hide();
            leftArrow_Btn.SetActive(false);

            dropRightArrow.Hide();
            rightArrow_Btn.SetActive(false);
        }
        else
        {
            if (index < 1)
            {
                dropLeftArrow.Hide();
                leftArrow_Btn.SetActive(false);

                dropRightArrow.Show();
                rightArrow_Btn.SetActive(true);
            }
            else if (index == scroll_page)
            {
                dropLeftArrow.Show();
                leftArrow_Btn.SetActive(true);

                dropRightArrow.Hide();
                rightArrow_Btn.SetActive(false);
            }
            else
            {
                dropLeftArrow.Show();
                leftArrow_Btn.SetActive(true);

                dropRightArrow.Show();
                rightArrow_Btn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each build reassigns both taps, replacing the earlier handlers. A tap moves index by ten,
    /// clamped to 0..scroll_page, and rebuilds only if the start changed; e.g. a left tap at 0 does
    /// nothing.
    /// </summary>
    private void SetArrowAction()
    {
		leftArrow_Btn.onTap = () =>
        {
			int toGo = index - 10;
			toGo = Mathf.Clamp(toGo, 0, scroll_page);
			index = toGo;
			if (init != index)
			{
				init = index;
				tempMax = init + 10;
            	_SetDrops();
			}
        };

		rightArrow_Btn.onTap = () =>
		{
			int toGo = index + 10;
			toGo = Mathf.Clamp(toGo, 0, scroll_page);
			index = toGo;
			if (init != index)
			{
				init = index;
				tempMax = init + 10;
            	_SetDrops();
			}
		};
    }
    #endregion

    #endregion

    /// <summary>
    /// Badge states for the status setter: NONE hides the badge, and each other value shows the
    /// sprite named by its field above.
    /// </summary>
    public enum Status
	{
		NONE,
		NEW,
		CLEAR,
		EXTRA,
        ELITE,
        AWAKENING,
    }
}
