/*
 * Fills a detail panel that compares a card before and after a planned upgrade. Setup takes the
 * card and its sacrifices as arguments. It builds the card icon, sums the experience and bonus the
 * sacrifices would add, and builds a predicted card from the total. It then writes both level
 * rows, the gained and accumulated exp, the exp bar and the HP, attack and recover values with
 * their increases. Values that rise are shown in a green material. The swap button, when active,
 * flips a shared display flag and redraws the remaining-exp line through SetNeedExpText, which
 * relies on the _newCard and _gainExp values that Setup leaves behind. UpgradeCardInformation is a
 * separate value holder for one card's level, exp, stats and two skill levels.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeInformation_Prefab : ContainerObject
{
    private GridViewDataCardIcon gvdci;
    private CardIcon _cardicon;
	public Transform cardIconRoot;
    /// <summary>
    /// The card being upgraded, set at the start of Setup; each comparison on the panel is made
    /// against it.
    /// </summary>
    private Card card;
    public GameObject textureObj;

    public TextContent predict_title_TC;

    public TextContent lv_title_TC;
    public TextContent lv_origin_data_TC;
    public TextContent lv_origin_max_data_TC;
    public TextContent lv_new_data_TC;
    public TextContent lv_new_max_data_TC;

    public TextContent hp_title_TC;
    public TextContent hp_data_TC;
    public TextContent hp_new_data_TC;
    public TextContent hp_plus_data_TC;

    public TextContent atk_title_TC;
    public TextContent atk_data_TC;
    public TextContent atk_new_data_TC;
    public TextContent atk_plus_data_TC;

    public TextContent recover_title_TC;
    public TextContent recover_data_TC;
    public TextContent recover_new_data_TC;
    public TextContent recover_plus_data_TC;
    
    public TextContent gainExp_data_TC;
    

    public TextContent newLv_title_TC;
    
    public TextContent nextLvRemain_title_TC;
    public TextContent nextLvRemain_data_TC;

    public TextContent accumLv_title_TC;
    public TextContent accumLv_data_TC;

    /// <summary>
    /// Results of Setup that SetNeedExpText reads later, when the swap button is tapped.
    /// </summary>
    private Card _newCard;
    private int _newLv;
    private int _gainExp;
    private int _gainBouns;

    public Transform expBarContainer_T;
    public UpgradeExpBar expBar;

    public Button swapExpDisplayBtn;

    public void Init()
    {        
    }
    /// <summary>
    /// Setup does the whole calculation and drawing in one pass, so calling it again with a new
    /// selection redraws the panel. The sacrifices array needs at least
    /// MAX_MONSTER_UPGRADE_SACRIFIES slots, and null slots are skipped.
    /// </summary>
    public void Setup(Card in_card,  Card[] sacrifices)
    {
        this.Init();

        this.card = in_card;

        gvdci = ResourcesManager.PrefabLoader.Load<GridViewDataCardIcon>(ResourcesManager.PrefabLoader.ID.GridViewDataCardIcon_Prefab);
        gvdci.transform.parent = cardIconRoot;
        gvdci.transform.localPosition = Vector3.zero;
        gvdci.transform.localScale = Vector3.one;
        gvdci.Setup();
        DataCardIcon dataCard = new DataCardIcon(in_card);
        // Hides the upgrade-bonus marker and shows the level as the icon's bottom text.
        dataCard.SetInitAction((data, prefab) =>
            {
                prefab.addOn.upgradeBonus_GO.SetActive(false);
                prefab.addOn.BotText_TC.gameObject.SetActive(true);
                prefab.SetBotText(GridViewDataCardIcon.BotTextType.LEVEL);
            }
        );
        gvdci.Init(dataCard);
        // A normal tap behaves like a long tap.
        gvdci.onTap = gvdci.LongTap;

        this._gainExp = 0;
        this._gainBouns = 0;
        for (int i = 0; i < Core.Config.MAX_MONSTER_UPGRADE_SACRIFIES; ++i)
        {
            if (sacrifices[i] != null)
            {
                // A positive override replaces the sacrifice's predicted exp. Otherwise its
                // predicted merge exp is used.
                int overrideExp = Game.GetMaterialMergeOverride(sacrifices[i].monsterId, this.card);
                _gainExp += (overrideExp > 0 ? overrideExp : sacrifices[i].predictedMergeExp);
                _gainBouns += sacrifices[i].bonus;
                // Only an exact match on one of these flag values adds 1, 2 or 3 more bonus
                // points.
                switch (sacrifices[i].flags)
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
        // The ids of all non-null sacrifices decide an extra exp bonus for the combination, which
        // is added on top of the per-sacrifice sum.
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
        int overrideBonusExp = Game.GetMaterialMergeBonus(materialList, this.card);
        _gainExp += overrideBonusExp;
        
        // The level comes from the combined exp. Skill, soul, refine and skin values are copied
        // from the current card.
        this._newCard = new Card(card.monsterId, card.ExpToLevel(card.exp + _gainExp), card.skillLevel, card.soul, card.refineLevel, card.skinId, 0, false, card.skinId2);
        this._newCard.exp = card.exp + _gainExp;
        this._newCard.bonus = card.bonus + _gainBouns;
        this._newLv = this._newCard.level;

        this.lv_origin_max_data_TC.Text = "/" + card.maxLevel.ToString();
        this.lv_origin_data_TC.Text = card.level.ToString();
        // Places the level number just left of the "/max" text, using that text's rendered width
        // plus a 6 unit gap. For example, "/max" at x 200 with a width of 40 puts the level at x
        // 154. The max text must be written first so its bounds match the new string.
        this.lv_origin_data_TC.transform.localPosition = new Vector3(this.lv_origin_max_data_TC.transform.localPosition.x - (this.lv_origin_max_data_TC.renderer.bounds.size.x + 6), this.lv_origin_data_TC.transform.localPosition.y, this.lv_origin_data_TC.transform.localPosition.z);

        this.lv_new_max_data_TC.Text = "/" + card.maxLevel.ToString();
        this.lv_new_data_TC.Text = this._newCard.level.ToString();
        this.lv_new_data_TC.transform.localPosition = new Vector3(this.lv_new_max_data_TC.transform.localPosition.x - (this.lv_new_max_data_TC.renderer.bounds.size.x + 6), this.lv_new_data_TC.transform.localPosition.y, this.lv_new_data_TC.transform.localPosition.z);

        // The new level number turns green only when the level actually rises.
        if (this._newLv > card.level)
        {
            lv_new_data_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
        }
        else
        {
            lv_new_data_TC.removeSharedMaterial();
        }

        newLv_title_TC.Text = Locale.t("LABEL_18_1", "@num", _newCard.levelString);

        // The title also turns green when the current card is already at or above its max level.
        if (this._newLv > this.card.level || this._newLv >= this.card.maxLevel)
        {
            newLv_title_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
        }
        else
        {
            newLv_title_TC.removeSharedMaterial();
        }

        // The guild variant of the label is used only with a guild, a positive gain and a positive
        // guild merge bonus.
        if (Game.runtimeData.user.guild != null && _gainExp > 0 && Game.runtimeData.user.guild.userMergeBonus > 0)
            gainExp_data_TC.Text = "+" + Locale.t("LABEL_806_1", "@num1", Common.number(this._gainExp), "@num2", Game.runtimeData.user.guild.userMergeBonus);
        else
            gainExp_data_TC.Text = "+" + Locale.t("LABEL_806", "@num1", Common.number(this._gainExp));
        
        if (this._gainExp > 0)
        {
            gainExp_data_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
        }
        else
        {
            gainExp_data_TC.removeSharedMaterial();
        }

        expBar.Setup(expBarContainer_T, new Rect(24f, 10f, 392f, 22f), new Vector2(440f, 42f));
        // Passes the progress through the current level before and after, such as 30 of 120 exp
        // giving 0.25, and whether the level rises.
        expBar.SetExp((float)this.card.currentLevelExp / (float)this.card.currentLevelMaxExp, (float)this._newCard.currentLevelExp / (float)this._newCard.currentLevelMaxExp, (this._newLv > this.card.level) ? true : false);

        // When the card is already at max level or would reach it, the remaining-exp line and the
        // swap button are hidden.
        if (this.card.level >= this.card.maxLevel || this._newLv >= this._newCard.maxLevel)
        {
            this.nextLvRemain_data_TC.gameObject.SetActive(false);
            this.nextLvRemain_title_TC.gameObject.SetActive(false);
            swapExpDisplayBtn.gameObject.SetActive(false);
        }
        else
        {
            this.nextLvRemain_data_TC.gameObject.SetActive(true);
            this.nextLvRemain_title_TC.gameObject.SetActive(true);

			// In tutorial mode the button is hidden and no tap handler is attached, but the
			// remaining-exp text is still drawn.
			if(!Game.tutorialMode)
			{
            	swapExpDisplayBtn.gameObject.SetActive(true);
            	swapExpDisplayBtn.onTap = () =>
            	{
                	Game.Config.UpgradeIsShowMaxLvExp = !Game.Config.UpgradeIsShowMaxLvExp;
                	SetNeedExpText();
            	};
			}
			else
			{
				swapExpDisplayBtn.gameObject.SetActive(false);
			}
            SetNeedExpText();
        }

        // Recomputes the gain as the predicted exp minus the current exp, so the accumulated value
        // equals the predicted card's exp.
        this._gainExp = this._newCard.exp - this.card.exp;
        this.accumLv_data_TC.Text = Common.number(this.card.exp + this._gainExp) + " Exp";

        if (this._gainExp > 0)
        {
            accumLv_data_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
        }
        else
        {
            accumLv_data_TC.removeSharedMaterial();
        }

        // Stats use the noDualMaxBonus values on both cards. Each "(+n)" line is the new value
        // minus the current one.
        this.hp_data_TC.Text = (card.noDualMaxBonusHP).ToString();
		this.atk_data_TC.Text = (card.noDualMaxBonusAttack).ToString();
		this.recover_data_TC.Text = (card.noDualMaxBonusRecover).ToString();
		
        this.hp_plus_data_TC.Text = "(+" + (_newCard.noDualMaxBonusHP - card.noDualMaxBonusHP).ToString() + ")";
        this.atk_plus_data_TC.Text = "(+" + (_newCard.noDualMaxBonusAttack - card.noDualMaxBonusAttack).ToString() + ")";
        this.recover_plus_data_TC.Text = "(+" + (_newCard.noDualMaxBonusRecover - card.noDualMaxBonusRecover).ToString() + ")";

        this.hp_new_data_TC.Text = _newCard.noDualMaxBonusHP.ToString();
        this.atk_new_data_TC.Text = _newCard.noDualMaxBonusAttack.ToString();
        this.recover_new_data_TC.Text = _newCard.noDualMaxBonusRecover.ToString();
		
		// The new stat values turn green only when the level rises.
		if (this._newLv > this.card.level)
		{
			hp_new_data_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
			atk_new_data_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
			recover_new_data_TC.SetSharedMaterial(PresetAnimation.greenBeatText_M);
		}
		else
		{
			hp_new_data_TC.removeSharedMaterial();
			atk_new_data_TC.removeSharedMaterial();
			recover_new_data_TC.removeSharedMaterial();
		}
    }
    
    /// <summary>
    /// Shows the exp still missing after this upgrade, counting either to the max level or to the
    /// next level's threshold, depending on the shared flag.
    /// </summary>
    private void SetNeedExpText()
    {
        if (Game.Config.UpgradeIsShowMaxLvExp)
        {
            nextLvRemain_title_TC.Text = Locale.t("LABEL_1525");
            nextLvRemain_data_TC.Text = Common.number(_newCard.maxLevelMaxExp - (this.card.exp + this._gainExp)) + " Exp";
        }
        else
        {
            nextLvRemain_title_TC.Text = Locale.t("LABEL_31");
            nextLvRemain_data_TC.Text = Common.number(_newCard.accumulativeLevelMaxExp - (this.card.exp + this._gainExp)) + " Exp";
        }
    }
}


/// <summary>
/// Snapshot of one card's upgrade-relevant numbers, either given explicitly or read from the card.
/// </summary>
public class UpgradeCardInformation
{
	public Card card;
	public int maxLevel;
	public int level;
	public int hp;
	public int atk;
	public int rcv;
	public int maxExp;
	public int exp;
	public int skillLevel;
	public int skillLevel2;

	public UpgradeCardInformation(Card card, int maxLevel, int level, int maxExp, int exp, int hp, int atk, int rcv, int skillLevel, int skillLevel2)
	{
		this.card = card;
		this.maxLevel  = maxLevel;
		this.level = level;
		this.maxExp = maxExp;
		this.exp = exp;
		this.hp = hp;
		this.atk = atk;
		this.rcv = rcv;
		this.skillLevel = skillLevel;
		this.skillLevel2 = skillLevel2;
	}

	public UpgradeCardInformation(Card card)
	{
		this.card = card;
		this.maxLevel  = card.maxLevel;
		this.level = card.level;
		this.maxExp = card.maxLevelMaxExp;
		// exp holds the accumulated exp and maxExp holds the exp needed for max level.
		this.exp = card.accumulativeLevelExp;
		this.hp = card.noDualMaxBonusHP;
		this.atk = card.noDualMaxBonusAttack;
		this.rcv = card.noDualMaxBonusRecover;
		// A skill level of -1 marks a card with no normal skill at that index.
		this.skillLevel = card.normalSkillWithIndex(0) != null ? card.normalSkillWithIndex(0).level : -1;
		this.skillLevel2 = card.normalSkillWithIndex(1) != null ? card.normalSkillWithIndex(1).level : -1;
	}
}
