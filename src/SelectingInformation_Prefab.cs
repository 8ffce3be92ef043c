/*
 * Previews what a monster card upgrade would give, in a panel that slides up and down. Setup reads
 * the target card and its chosen sacrifices from Game.runtimeData, places the panel, builds the
 * card icon and calls RefreshInfo. RefreshInfo sums the experience and bonus the sacrifices would
 * add, builds a predicted copy of the card, and fills the level, gained-exp, total-exp and
 * remaining-exp texts and the exp bar from it. Callers rerun RefreshInfo when the selection
 * changes. OnEnter and OnExit tween the panel's local y between the start and end positions that
 * Setup or OnEnter derive from fromY and toY.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectingInformation_Prefab : MonoBehaviour
{
	/// <summary>
	/// Offsets added to initialPosition.y: fromY gives the start (hidden) position and toY gives
	/// the end (shown) position.
	/// </summary>
	public float fromY = 0f;
	public float toY = 0f;
    public Vector3 initialPosition;
    public Vector3 endPosition;
    public Vector3 startPosition;

    public Transform cardIconRoot;

    public TextContent gainExp_TC;

    public TextContent remainTitle_TC;
    public TextContent remainExp_TC;
    public TextContent totalTitle_TC;
    public TextContent totalExp_TC;
    public TextContent newLv_TC;
    public TextContent maxLv_TC;

    public Button swapBtn;
    /// <summary>
    /// Set by Setup from runtime data; card must be set before RefreshInfo runs, since every
    /// calculation compares against it.
    /// </summary>
    private Card card;
    private Card[] sacrifices;

    private GridViewDataCardIcon gvdci;

    /// <summary>
    /// Results of the last RefreshInfo; SetNeedExpText reads _newCard and _gainExp, so the swap
    /// button only shows correct numbers after RefreshInfo has run.
    /// </summary>
    private Card _newCard;
    private int _newLv;
    private int _gainExp;
    private int _gainBouns;

    public Transform expBarContainer_T;
    public UpgradeExpBar expBar;

    /// <summary>
    /// The object is hidden while it is reparented and moved, then shown again at the start
    /// position. For example, initialPosition.y 100, fromY -300 and toY 0 give a start y of -200
    /// and an end y of 100.
    /// </summary>
    public void Setup(UnityEngine.Transform parent, Vector3 initialPosition = new Vector3(), float fromY = 0f, float toY = 0f)
    {
        gameObject.SetActive(false);
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = initialPosition;
        this.initialPosition = initialPosition;
        this.fromY = fromY;
        this.toY = toY;
        startPosition = new Vector3(initialPosition.x, initialPosition.y + fromY, initialPosition.z);
        endPosition = new Vector3(initialPosition.x, initialPosition.y + toY, initialPosition.z);
        gameObject.transform.localPosition = startPosition;
        gameObject.SetActive(true);

        card = Game.runtimeData.monsterUpgradeTarget;
        sacrifices = Game.runtimeData.monsterUpgradeChildrens;

        // Flips the shared display-mode flag and redraws only the remaining-exp line; the new mode
        // persists for later refreshes.
        swapBtn.onTap = () =>
        {
            Game.Config.UpgradeIsShowMaxLvExp = !Game.Config.UpgradeIsShowMaxLvExp;
            SetNeedExpText();
        };

        gvdci = ResourcesManager.PrefabLoader.Load<GridViewDataCardIcon>(ResourcesManager.PrefabLoader.ID.GridViewDataCardIcon_Prefab);
        gvdci.transform.parent = cardIconRoot;
        gvdci.transform.localPosition = Vector3.zero;
        gvdci.transform.localScale = Vector3.one;
        gvdci.Setup();
        DataCardIcon dataCard = new DataCardIcon(card);
        // Runs when the icon initialises: it hides the upgrade-bonus marker and shows the card's
        // level as bottom text.
        dataCard.SetInitAction((data, prefab) =>
            {
                prefab.addOn.upgradeBonus_GO.SetActive(false);
                prefab.addOn.BotText_TC.gameObject.SetActive(true);
                prefab.SetBotText(GridViewDataCardIcon.BotTextType.LEVEL);
                return;
            }
        );
        gvdci.Init(dataCard);
        // A normal tap on the icon does the same thing as a long tap.
        gvdci.onTap = gvdci.LongTap;

        RefreshInfo(sacrifices);
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        this.totalTitle_TC.Text = Locale.t("LABEL_142");
    }

    /// <summary>
    /// Recomputes the start and end positions like Setup does, snaps to the start, then slides to
    /// the end over 0.25 seconds.
    /// </summary>
    public void OnEnter(Vector3 initialPosition, float fromY, float toY)
    {
        gameObject.transform.localPosition = initialPosition;
        this.initialPosition = initialPosition;
        this.fromY = fromY;
        this.toY = toY;
        startPosition = new Vector3(initialPosition.x, initialPosition.y + fromY, initialPosition.z);
        endPosition = new Vector3(initialPosition.x, initialPosition.y + toY, initialPosition.z);
        gameObject.transform.localPosition = startPosition;
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.25f, "y", endPosition.y, "islocal", true, "easetype", iTween.EaseType.easeOutSine));
    }

    /// <summary>
    /// Reuses the end position from the last Setup or positioned OnEnter call.
    /// </summary>
    public void OnEnter()
    {
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.25f, "y", endPosition.y, "islocal", true, "easetype", iTween.EaseType.easeOutSine));
    }

    public void OnExit()
    {
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.25f, "y", startPosition.y, "islocal", true, "easetype", iTween.EaseType.easeOutSine));
    }

    /// <summary>
    /// Replaces the stored sacrifices, recomputes the predicted card and redraws every value on the
    /// panel. Each call resets the gain totals, so repeated calls with the same selection give the
    /// same result.
    /// </summary>
    public void RefreshInfo(Card[] selectedSacrifices)
    {
        sacrifices = selectedSacrifices;
        _gainExp = 0;
        _gainBouns = 0;
        // Walks exactly MAX_MONSTER_UPGRADE_SACRIFIES slots, so the array needs at least that many
        // entries; null slots are skipped.
        for (int m = 0; m < Core.Config.MAX_MONSTER_UPGRADE_SACRIFIES; m++)
        {
            if (sacrifices[m] != null)
            {
                // A positive override replaces the sacrifice's predicted exp. For example,
                // sacrifices predicted at 500 and 300, where the second has an override of 1000,
                // add 1500.
                int overrideExp = Game.GetMaterialMergeOverride(sacrifices[m].monsterId, card);
                _gainExp += (((overrideExp <= 0) ? sacrifices[m].predictedMergeExp : overrideExp));
                _gainBouns += sacrifices[m].bonus;
                // Adds 1, 2 or 3 more bonus points only when flags equals one of these values
                // exactly. For example, a sacrifice with bonus 2 and BONUS_INC_3 adds 5.
                switch (sacrifices[m].flags)
                {
                    case Monster.Flag.BONUS_INC_1:
                            _gainBouns++;
                            break;
                    case Monster.Flag.BONUS_INC_2:
                            _gainBouns += 2;
                            break;
                    case Monster.Flag.BONUS_INC_3:
                            _gainBouns += 3;
                            break;
                }
            }
        }
        // Collects the monster ids of the selected sacrifices so a combination bonus can be looked
        // up for the whole set.
        List<int> materialList = new List<int>();
        if (sacrifices != null)
        {
            foreach (var sacrifice in sacrifices)
            {
                if (sacrifice != null)
                {
                    materialList.Add(sacrifice.monsterId);
                }
            }
        }
        int materialMergeBonus = Game.GetMaterialMergeBonus(materialList, card);
        _gainExp += materialMergeBonus;
        // The predicted card keeps the current card's skill, soul, refine and skin values, with
        // its level derived from the combined exp.
        this._newCard = new Card(card.monsterId, card.ExpToLevel(card.exp + _gainExp), card.skillLevel, card.soul, card.refineLevel, card.skinId, 0, false, card.skinId2);
        this._newCard.exp = card.exp + _gainExp;
        this._newCard.bonus = card.bonus + _gainBouns;
        this._newLv = this._newCard.level;
        newLv_TC.Text = Locale.t("LABEL_18_1", "@num", this._newCard.levelString);
        maxLv_TC.Text = "/" + this._newCard.maxLevel.ToString();
        // Shown in green when the level would rise or when the card is already at or above its max
        // level.
        if (this._newLv > this.card.level || this._newLv >= this.card.maxLevel)
        {
            newLv_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
        }
        else
        {
            newLv_TC.removeSharedMaterial();
        }
        
        // Uses the label that also shows the guild merge bonus only when the user has a guild,
        // something is gained and that bonus is positive.
        if (Game.runtimeData.user.guild != null && _gainExp > 0 && Game.runtimeData.user.guild.userMergeBonus > 0)
            gainExp_TC.Text = "+" + Locale.t("LABEL_806_1", "@num1", Common.number(this._gainExp), "@num2", Game.runtimeData.user.guild.userMergeBonus);
        else
            gainExp_TC.Text = "+" + Locale.t("LABEL_806", "@num1", Common.number(this._gainExp));

        if (this._gainExp > 0)
        {
            gainExp_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
        }
        else
        {
            gainExp_TC.removeSharedMaterial();
        }
        expBar.Setup(expBarContainer_T, new Rect(24f, 10f, 392f, 22f), new Vector2(440f, 42f));
        // Each value is the progress through the current level. For example, 30 of 120 exp gives
        // 0.25. The flag tells the bar whether the level rises.
        expBar.SetExp((float)this.card.currentLevelExp / (float)this.card.currentLevelMaxExp, (float)this._newCard.currentLevelExp / (float)this._newCard.currentLevelMaxExp, (this._newLv > this.card.level) ? true : false);
        swapBtn.gameObject.SetActive(false);
        // When the card is already at max level or would reach it, the remaining-exp line and the
        // swap button stay hidden.
        if (this.card.level >= this.card.maxLevel || this._newLv >= this._newCard.maxLevel)
        {
            remainExp_TC.gameObject.SetActive(false);
            remainTitle_TC.gameObject.SetActive(false);
        }
        else
        {
			// The swap button is never shown in tutorial mode.
			if(!Game.tutorialMode)
			{
            	swapBtn.gameObject.SetActive(true);
			}
            remainExp_TC.gameObject.SetActive(true);
            remainTitle_TC.gameObject.SetActive(true);
            SetNeedExpText();
        }
        // Recomputes the gain as the predicted exp minus the current exp, so the total shown is
        // the predicted card's exp.
        this._gainExp = this._newCard.exp - this.card.exp;
        this.totalExp_TC.Text = Common.number(this.card.exp + this._gainExp) + " Exp";
        if (this._gainExp > 0)
        {
            totalExp_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
        }
        else
        {
            totalExp_TC.removeSharedMaterial();
        }
    }

    /// <summary>
    /// Shows the exp still missing after this upgrade, counting either to the max level or to the
    /// next level's threshold. For example, a threshold of 5000, card exp of 3000 and a gain of
    /// 1700 show 300 Exp.
    /// </summary>
    private void SetNeedExpText()
    {
        if (Game.Config.UpgradeIsShowMaxLvExp)
        {
            remainTitle_TC.Text = Locale.t("LABEL_1525");
            remainExp_TC.Text = Common.number(_newCard.maxLevelMaxExp - (this.card.exp + this._gainExp)) + " Exp";
        }
        else
        {
            remainTitle_TC.Text = Locale.t("LABEL_31");
            remainExp_TC.Text = Common.number(_newCard.accumulativeLevelMaxExp  - (this.card.exp + this._gainExp)) + " Exp";
        }
    }
}
