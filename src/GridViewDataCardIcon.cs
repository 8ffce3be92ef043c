/*
 * Drives one cell of an icon grid. Init takes a DataCardIcon, switches off every overlay the cell
 * may still show from earlier data, then switches on the data's type to build the matching child
 * icon (card, ingredient, menu, rune, essence or merchant item) under container_GO. Each child
 * icon is created on first use and re-initialised afterwards. The _Setup helpers record what they
 * show in _card, _rune, _runeEssence or _merchandise and set badges such as bookmark, new, exp and
 * soul bonus, whose visibility depends on ViewController.currentViewIndex and _viewsWhiteList.
 * Later calls such as SetBotText, ShowRace or SetArenaBuffEffect read that recorded state. A
 * separate group of methods handles ingredient quantity selection with cover, plus and minus
 * buttons, using coroutines that repeat while a button is held.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabric;
using GameStructure;
using TOS;
using UnityEngine;

public class GridViewDataCardIcon : GridOption {
    // Card with skill available at HP < 50% gets a red border.
    private LessHpCanUseControl _lessHPCanUseEffect = null;
    
    /// <summary>
    /// Holds references to the cell's child objects, assigned in the inspector, which the methods
    /// below toggle and restyle. Most fields are used without a null check, so they must be
    /// assigned. BotTextForMask_TC is the one field that is checked for null before every use.
    /// </summary>
    [System.Serializable]
    public class AddOn {
        //tag can see bookmark or now fav switch
        public tk2dSprite myFav;
        /// <summary>
        /// Sprite names looked up in _dci.collectionData by the bookmark and sticky switch in the
        /// card, rune and essence setups. That switch encodes bookmark as 1 and sticky as 10, so 1
        /// picks the bookmark name, 10 the sticky name and 11 the combined name.
        /// </summary>
        public string BookmarkSpriteName;
        public string StickySpriteName;
        public string BookmarkStickyCombinedSpriteName;

        //any usage whether pressed or other condition daling with card being select
        public GameObject selected_GO;
        public tk2dSprite selected_Sprite;
        public tk2dSprite selectedAura_Sprite;

        //displaying important colored strings
        public TextContent topText_TC;
        public TextContent midText_TC;
        public TextContent BotText_TC;
        public TextContent BotTextForMask_TC;
        public tk2dSprite textBackground_Sprite;

        //the 'teaching aid' for the cardView
        public tk2dSprite race_Sprite;
        public tk2dSprite element_Sprite;   
        public tk2dSprite[] feverskill_Sprite;

        //BG and overlay for the card
        public GameObject cardBackground;
        /// <summary>
        /// Awake fills both renderer fields from cardBackground and overlayShinning, replacing any
        /// inspector value. Init disables them, and the card and ingredient setups re-enable them
        /// and swap their shared materials.
        /// </summary>
        public Renderer cardBackground_Renderer;
        public GameObject overlayShinning;
        public Renderer overlayShinning_Renderer;

        //card's extra value
        public GameObject extractableSoul_GO;

        //card's extra status icon
        public GameObject flashEffect;
        public tk2dSprite refineLevel_Sprite;
        public tk2dSprite storyBook_Sprite;

        //Upgrade Grid Bonus doing animation for is new tag, EXP tag and soul tag
        public GameObject upgradeBonus_GO;
        public GameObject new_GO;
        public GameObject expUp_GO;
        public tk2dSprite expUp_Sprite;
        public GameObject soulUp_GO;
        public tk2dSprite soulUp_Sprite;

        //has the same skill in the monster
		public Transform cardIsSameSkillEffect_T;

        public tk2dSprite additionalIcon_Sprite;
        public GameObject buffBonus_GO;

        public TextContent ingredientCount_TC;
        public GameObject ingredientCountBackground;
        public Button ingredientPlus_Button;
        public Button ingredientMinus_Button;
        public Button ingredientCover_button;
        /// <summary>
        /// Positions in Game.runtimeData.selectionGridView.selectedIds that hold this cell's
        /// ingredient. _SetupIngredient rebuilds the list, and its Count is the number shown on the
        /// count badge. A null list counts as zero.
        /// </summary>
        public List<int> ingredientIndices;
        //For Arena info
        public tk2dSprite arenaBuff_Sprite;
        public TextContent arenaBuff_TC;
        //Gradient chain sprite and bot text menu icon for the general grid view
        public tk2dSprite chain;
        public tk2dSprite botTextMenuIcon;

        /// <summary>
        /// Reports the length of ingredientIndices, so the indices {2, 5, 7} give 3. A null list
        /// gives 0 instead of throwing, which lets HideIngredientButtons run before any selection
        /// exists.
        /// </summary>
        public int IngredientSelectedQuantity {
            get {
                if ( ingredientIndices == null ) return 0;
                return ingredientIndices.Count;
            }
        }
    }
    public AddOn addOn;

    /// <summary>
    /// Current card icon data.
    /// </summary>
    private DataCardIcon _dci;

    /// <summary>
    /// For tutorial card icon use only.
    /// </summary>
    public tk2dSpriteCollectionData tutorialCollectionData;

    /// <summary>
    /// Card icon sprites (Sprites without [daily] header).
    /// </summary>
    public tk2dSpriteCollectionData normalCollectionData;

    /// <summary>
    /// Menu icon sprites, used for the bottom text menu icon.
    /// NOTE: please not to bundle the sprites
    /// </summary>
    public tk2dSpriteCollectionData menuIconCollectionData;

    /// <summary>
    /// Returns _countDisplay as it is, including null. _SetupIngredient calls SetActive on it
    /// without a check whenever newStackableMonsterList exists, so ingredient cells need
    /// _countDisplay assigned.
    /// </summary>
    public Badge CountDisplay { get { if ( _countDisplay == null ) { return null; } return _countDisplay; } }

    /// <summary>
    /// Card icon (exists when card is set)
    /// </summary>
    public CardIcon _cardIcon;
    public CardIcon cardIcon { get { if ( _cardIcon == null ) { return null; } return _cardIcon; } }

    /// <summary>
    /// Menu icon (exists when menu icon is set)
    /// </summary>
    private MenuIcon _menuIcon;
    private IMIcon _imIcon;
    public RuneIcon _runeIcon;
    public EssenceIcon _essenceIcon;
    public RuneIcon runeIcon { get { if ( _runeIcon == null ) { return null; } return _runeIcon; } }
    public EssenceIcon essenceIcon { get { if ( _essenceIcon == null ) { return null; } return _essenceIcon; } }


    /// <summary>
    /// Merchant icon (exists when merchant icon is set)
    /// </summary>
    public MenuIcon _merchantIcon;
    /// <summary>
    /// Exposes the merchant MenuIcon as a Button. The field is only created in _SetupMerchantIcon,
    /// for story item, gift pack, guild key and coin merchandise, and stays null until then.
    /// </summary>
    public Button merchantIcon { get { if ( _merchantIcon == null ) { return null; } return _merchantIcon; } }

    /// <summary>
    /// Card icon container
    /// </summary>
    public GameObject container_GO;

    /// <summary>
    /// Legendary / Extreme card Aura
    /// </summary>
    public GameObject rareEffect_GO;

    /// <summary>
    /// Card count display
    /// </summary>
    public Badge _countDisplay;
    /**
        used for ingredient selection
     */

    public void SetAlphaToAllComponents( float alpha ) {
        // Writes pure white with the given alpha, so any tint already on these sprites or on the
        // bottom text, such as the red 9999+ from _SetupIngredient, is replaced and not just
        // faded. Only the card and menu child icons are passed the alpha; rune, essence and
        // merchant icons keep theirs.
        addOn.refineLevel_Sprite.color = new Color( 1, 1, 1, alpha );
        addOn.storyBook_Sprite.color = new Color( 1, 1, 1, alpha );
        addOn.textBackground_Sprite.color = new Color( 1, 1, 1, alpha );
        addOn.BotText_TC.textmesh.color = new Color( 1, 1, 1, alpha );
        if ( addOn.BotTextForMask_TC != null )  {
            addOn.BotTextForMask_TC.textmesh.color = new Color( 1, 1, 1, alpha );
        }
        if ( cardIcon != null )  {
            cardIcon.SetAlphaToAllComponents( alpha );
        }
        if ( _menuIcon != null ) {
            _menuIcon.SetAlphaToAllComponents( alpha );
        }
    }

    /// <summary>
    /// Stored by SetUpIngredientSelectionButtons and called from OnIngredienSelected each time the
    /// cell is chosen for ingredient selection.
    /// </summary>
    System.Action _onIngredientSelected;
    /// <summary>
    /// Long-press flags. Each repeat coroutine loops while its own flag is true. A finger-up on
    /// either button or a tap on the cover clears both, and that is what ends the repetition. A
    /// long press only starts when both flags are false, so at most one direction repeats at a
    /// time.
    /// </summary>
    bool _ingredientPlusLongTapping;
    bool _ingredientMinusLongTapping;
    public bool canSelect = true;
    /**
     * @param OnCoverTap called together with the default behaviour. To override default behaviour use onTap on gridOption
     */
    public void SetUpIngredientSelectionButtons(System.Action OnSelected, System.Action OnCoverTap, System.Action OnPlusTap, System.Action OnMinusTap)
    {
        // Binds the caller's actions to the cover, plus and minus buttons; each button has
        // CleanEvents called before its handlers are attached. OnSelected is not bound to a
        // button: it is kept for OnIngredienSelected.
        _onIngredientSelected = OnSelected;
        // Creates the list only when it is missing, so indices already loaded by _SetupIngredient
        // are kept and the plus and minus actions always have a list to change.
        if(addOn.ingredientIndices == null){
            addOn.ingredientIndices = new List<int>();
        }
        addOn.ingredientCover_button.CleanEvents();
        // The cover tap ends any long-press repeat, runs the caller's action, collapses the
        // buttons and then refreshes the count. HideIngredientButtons must run before
        // UpdateIngredientCount, so the badge position is computed with the cover already
        // inactive: z -30 instead of -1400.
        addOn.ingredientCover_button.onTap += ()=>
        {
            _ingredientPlusLongTapping = false;
            _ingredientMinusLongTapping = false;
            if (OnCoverTap != null)
                OnCoverTap();
            HideIngredientButtons();
            UpdateIngredientCount();
        };
        addOn.ingredientPlus_Button.CleanEvents();
        // The caller's plus action is expected to change ingredientIndices, and the label is
        // refreshed from the list afterwards. LongTapPlus reuses this same delegate for every
        // repeated step.
        addOn.ingredientPlus_Button.onTap += () => 
        {
            if (OnPlusTap != null)
                OnPlusTap();
            UpdateIngredientCount();
        };
        // A repeat starts only when neither direction is already repeating, so pressing both
        // buttons cannot run two coroutines at once. The flag is set before the coroutine starts
        // because the coroutine's loop tests it.
        addOn.ingredientPlus_Button.onLongTap += () => 
        {
            if (!_ingredientMinusLongTapping && !_ingredientPlusLongTapping){
                _ingredientPlusLongTapping = true;
                StartCoroutine(LongTapPlus());
            } 
        };
        addOn.ingredientPlus_Button.onFingerUp += (v2)=>{
            _ingredientPlusLongTapping = false;
            _ingredientMinusLongTapping = false;
        };
        addOn.ingredientMinus_Button.CleanEvents();
        addOn.ingredientMinus_Button.onTap += () => 
        {
            if (OnMinusTap != null)
                OnMinusTap();
            UpdateIngredientCount();
        };
        addOn.ingredientMinus_Button.onLongTap += () => 
        {
            if (!_ingredientMinusLongTapping && !_ingredientPlusLongTapping){
                _ingredientMinusLongTapping = true;
                StartCoroutine(LongTapMinus());
            }
        };
        addOn.ingredientMinus_Button.onFingerUp += (v2)=>{
            _ingredientPlusLongTapping = false;
            _ingredientMinusLongTapping = false;
        };
    }
    /// <summary>
    /// Invokes the plus button's onTap every 0.1 s while the flag is set. The wait comes before the
    /// tap, and the flag is only tested at the loop head, so a release during a wait still lets
    /// that one pending step run. For example, a release at 0.35 s still gets a step at 0.4 s
    /// before the loop ends.
    /// </summary>
    private IEnumerator LongTapPlus(){
        while(_ingredientPlusLongTapping){
            yield return new WaitForSeconds(0.1f);
            if(addOn.ingredientPlus_Button.onTap != null) addOn.ingredientPlus_Button.onTap();
            UpdateIngredientCount();
        }
    }
    /// <summary>
    /// Same loop as LongTapPlus, driven by _ingredientMinusLongTapping and the minus button's
    /// onTap.
    /// </summary>
    private IEnumerator LongTapMinus(){
        while(_ingredientMinusLongTapping){
            yield return new WaitForSeconds(0.1f);
            if(addOn.ingredientMinus_Button.onTap != null) addOn.ingredientMinus_Button.onTap();
            UpdateIngredientCount();
        }
    }
    /// <summary>
    /// This function is called when gridview is clicked and if is for ingredient selection
    /// 'Base' is called by view on the data to be selected
    /// </summary>
    public void OnIngredienSelected()
    {
        // The caller's action runs first so it can update ingredientIndices. The buttons are then
        // shown, and the count is refreshed last. With the cover now active, UpdateIngredientCount
        // keeps the badge visible and moves it to z -1400 even when the count is 0.
        if (_onIngredientSelected != null)
            _onIngredientSelected();
        ShowIngredientButtons();
        UpdateIngredientCount();
    }
    /// <summary>
    /// Turns on the three selection buttons and the count badge together. Callers then use
    /// UpdateIngredientCount to set the badge's text and depth.
    /// </summary>
    public void ShowIngredientButtons()
    {
        addOn.ingredientCover_button.gameObject.SetActive(true);
        addOn.ingredientPlus_Button.gameObject.SetActive(true);
        addOn.ingredientMinus_Button.gameObject.SetActive(true);
        addOn.ingredientCountBackground.gameObject.SetActive(true);
    }
    /// <summary>
    /// This function is called when the view is exited or ingredient buttons are deselected
    /// </summary>
    public void HideIngredientButtons()
    {
        // Hides the three selection buttons and, below, shows the badge only when nothing is
        // selected. When the cover handler follows this with UpdateIngredientCount, that call
        // recomputes the badge as visible only for counts above zero, so the choice made here
        // lasts only when HideIngredientButtons is called on its own.
        addOn.ingredientCover_button.gameObject.SetActive(false);
        addOn.ingredientPlus_Button.gameObject.SetActive(false);
        addOn.ingredientMinus_Button.gameObject.SetActive(false);
        
        //if the ingredient is empty show the plus background/ count of 0
        if ( addOn.IngredientSelectedQuantity <= 0 )
        {
            addOn.ingredientCountBackground.gameObject.SetActive(true);
        }
        else
        {
            addOn.ingredientCountBackground.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The label shows the list size, or "0" when the list is null. The badge is visible while the
    /// cover button is active or at least one index is recorded. Its z becomes -1400 while the
    /// cover is active and -30 otherwise, and x and y are kept. For example, a count of 0 with the
    /// cover hidden shows "0" on a hidden badge at z -30.
    /// </summary>
    public void UpdateIngredientCount()
    {
        addOn.ingredientCount_TC.Text = ( addOn.ingredientIndices == null ? "0" : addOn.ingredientIndices.Count.ToString() );
        addOn.ingredientCountBackground.gameObject.SetActive( ( addOn.ingredientCover_button.gameObject.activeSelf || 
            ( addOn.ingredientIndices != null && addOn.ingredientIndices.Count > 0 ) ) );
        if ( addOn.ingredientCover_button.gameObject.activeSelf )
        {
            addOn.ingredientCountBackground.gameObject.transform.localPosition = new Vector3( 
                addOn.ingredientCountBackground.gameObject.transform.localPosition.x , 
                addOn.ingredientCountBackground.gameObject.transform.localPosition.y, -1400 );
        }
        else
        {
            addOn.ingredientCountBackground.gameObject.transform.localPosition = new Vector3( 
                addOn.ingredientCountBackground.gameObject.transform.localPosition.x , 
                addOn.ingredientCountBackground.gameObject.transform.localPosition.y, -30 );
        }
    }

    /// <summary>
    /// Caches the two renderers once so Init and the setup methods can toggle them and swap
    /// materials without repeated GetComponent calls. This requires cardBackground and
    /// overlayShinning to be assigned before the object wakes.
    /// </summary>
    void Awake() {
        addOn.cardBackground_Renderer = addOn.cardBackground.GetComponent<Renderer>();
        addOn.overlayShinning_Renderer = addOn.overlayShinning.GetComponent<Renderer>();
    }

    /// <summary>
    /// Serves as option reset when the grid view is updated.
    /// </summary>
    public void Reset()
    {        
		// Prepares the cell for reuse: it clears the tap handlers, restores the text styling,
		// hides every child icon, clears transparency and dimming, and shows the cell again. The
		// heartbeat material is applied only when it has been loaded.
		if( PresetAnimation.heartBeatText_M != null ) {
			addOn.midText_TC.SetSharedMaterial( PresetAnimation.heartBeatText_M );
		}
        // Callers must register their tap and long-tap handlers again after each Reset.
        onTap = null;
        onLongTap = null;
        // Gives the mid text its default label in yellow without activating it. Init hides
        // midText_TC, and SetMidText activates it again.
        addOn.midText_TC.SetColorText(Locale.t("LABEL_83"), new Color(1f, 1f, 0f, 1f));

        // Removing the shared material and setting white on both the TextContent and its textmesh
        // undoes styling such as the red 9999+ ingredient count. Commit is called after all the
        // changes.
        addOn.BotText_TC.removeSharedMaterial();
        addOn.BotText_TC.color = Color.white;
        addOn.BotText_TC.textmesh.color = Color.white;
        addOn.BotText_TC.textmesh.anchor = TextAnchor.MiddleCenter;
        addOn.BotText_TC.Commit();

        if ( addOn.BotTextForMask_TC != null )  {
            addOn.BotTextForMask_TC.removeSharedMaterial();
        }
        // Guarded here, but Init calls SetChainEffect without this check, so cells that go through
        // Init need chain assigned.
        if( addOn.chain != null ) {
            SetChainEffect( false );
        }
        if ( addOn.buffBonus_GO != null ) {
            addOn.buffBonus_GO.SetActive( false );
        }

        // hide rune icon resource
        if ( _runeIcon != null ) {
            _runeIcon.gameObject.SetActive( false );
        }

        if ( _essenceIcon != null ) {
            _essenceIcon.gameObject.SetActive( false );
        }

        if ( _imIcon != null ) {
            _imIcon.gameObject.SetActive( false );
        }

        //hide card icon resource
        if ( _cardIcon != null ) {
            _cardIcon.gameObject.SetActive( false );
        }

        //hide menu icon resource
        if ( _menuIcon != null ) {
            _menuIcon.gameObject.SetActive( false );
        }

        canSelect = true;

        // Runs after the icons are hidden and still acts on the hidden ones. When a card icon
        // exists, both calls switch rareEffect_GO back on.
        Transparent( false );
        Dim( false );

        // Re-enables the collider, the enable flag and the container that Hide may have turned
        // off.
        Show();
    }

    /// <summary>
    /// DEPRECATED!
    /// NOTE: Use Init instead.
    /// </summary>
    public override void Setup()
    {
        //NOTE: Use Init for setting info up, this would be set after option creation
        addOn.midText_TC.SetSharedMaterial( PresetAnimation.heartBeatText_M );
        // Only the material state of the mid and bottom texts is touched here. Visibility and
        // content come from Init.
        addOn.BotText_TC.removeSharedMaterial();
        if ( addOn.BotTextForMask_TC != null )  {
            addOn.BotTextForMask_TC.removeSharedMaterial();
        }

    }

    /// <summary>
    /// Hides the bottom information strip. The text background loses only its renderer, so Init's
    /// SetActive(true) on that object does not bring it back. Each Init case then sets the renderer
    /// itself, while types such as GALLERY_RUNES leave it as it was.
    /// </summary>
    public void CloseInformation() {
        addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
        addOn.flashEffect.SetActive( false );
        addOn.BotText_TC.gameObject.SetActive( false );
        if(addOn.BotTextForMask_TC != null)
            addOn.BotTextForMask_TC.gameObject.SetActive(false);
    }


    /// <summary>
    /// Initializes the specified data.
    /// </summary>
    /// <param name="data">DataCardIcon class</param>
	public override void Init(object data) {
        // _card and _rune are cleared first because ShowRace and ShowSkillIcon below decide what
        // to draw from them. _runeEssence and _merchandise are not cleared, but with show set to
        // false ShowSkillIcon turns the skill sprites off in every branch.
        _card = null;
        _rune = null;
       
        this.data = data;

        //Show grid view's back ground and bottom text
        Show();

        // An object that is not a DataCardIcon makes this cast throw InvalidCastException before
        // anything is set up.
        _dci = (DataCardIcon)data;

        // The chosen collection is written back into the data object. The selection, race,
        // element, bookmark, refine and skill sprites all read it later, so tutorial mode switches
        // every one of those lookups to tutorialCollectionData.
        if(Game.tutorialMode){
            _dci.collectionData = tutorialCollectionData;
        } else {
            _dci.collectionData = normalCollectionData;
        }

        // Turned on for every type here. Transparent or Dim can turn it off again when a card icon
        // exists.
        rareEffect_GO.SetActive( true );

        //reset some of the aux icons
        addOn.ingredientCount_TC.Text = string.Empty;
        addOn.ingredientCountBackground.gameObject.SetActive( false );
        addOn.cardBackground_Renderer.enabled = false;
        addOn.overlayShinning_Renderer.enabled = false;
        addOn.myFav.gameObject.SetActive( false );//bookmark is for cards
        addOn.selected_GO.SetActive( false );
        addOn.topText_TC.gameObject.SetActive( false );
        addOn.midText_TC.gameObject.SetActive( false );
        addOn.BotText_TC.gameObject.SetActive( false );
        if ( addOn.BotTextForMask_TC != null )
            addOn.BotTextForMask_TC.gameObject.SetActive( false );
        addOn.upgradeBonus_GO.SetActive( false );
        addOn.extractableSoul_GO.SetActive( false );
        addOn.refineLevel_Sprite.gameObject.SetActive( false );//refine level
        addOn.storyBook_Sprite.gameObject.SetActive( false );//story icon
        // Stops any alternating two-line text started earlier, such as stage-purchase lines or a
        // value with its bonus, before the text is rewritten.
        PresetAnimation.TextToggle.Stop( addOn.BotText_TC );
        if ( addOn.BotTextForMask_TC != null )
            PresetAnimation.TextToggle.Stop( addOn.BotTextForMask_TC );
        addOn.flashEffect.SetActive( false );
        addOn.additionalIcon_Sprite.gameObject.SetActive( false );
        SetArenaBuffEffect( false, ArenaManager.ArenaBuffType.NONE );
        SetChainEffect( false );
        addOn.buffBonus_GO.SetActive( false );
        ShowRace( false );
        ShowSkillIcon( false );
        addOn.textBackground_Sprite.gameObject.SetActive( true );
        //Default text background is true, will put false when init is not for having the bot text, or when trigger show other text will toggle it back to true
        addOn.botTextMenuIcon.gameObject.SetActive( false );
        // Ends the three looping banner tweens that the black-hole case starts on botTextMenuIcon,
        // BotText_TC and soulUp_GO. Without this they would keep cycling text and sprites on a
        // cell that now shows other data.
        iTween.Stop(addOn.botTextMenuIcon.gameObject);
        iTween.Stop(addOn.BotText_TC.gameObject);
        iTween.Stop(addOn.soulUp_GO.gameObject);

        // By now the text background object is active, and each case only decides whether its
        // renderer draws. Types with no case keep the reset state above and get no new child icon.
        switch ( _dci.type ) {
            case DataCardIcon.Type.INGREDIENT:
                _SetupIngredient(_dci.ingredient);
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = true;
                break;
            case DataCardIcon.Type.NONE:
                _SetupMenuIcon( MenuIcon.IconType.INVENTORY_NONE );
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                break;
            case DataCardIcon.Type.INVENTORY_CARD:
            case DataCardIcon.Type.MONSTER_CARD:
            case DataCardIcon.Type.GALLERY:
                // These three types share the full card setup, including bookmark, new, exp and
                // soul bonus, and background handling.
                _SetupCardIcon( _dci.card );
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = true;
                break;
            case DataCardIcon.Type.REMOVE:
                _SetupMenuIcon( MenuIcon.IconType.INVENTORY_REMOVE );
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                break;
            case DataCardIcon.Type.ADD:
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                _SetupMenuIcon( MenuIcon.IconType.INVENTORY_EXTEND );
                break;
            case DataCardIcon.Type.UNSEEN:
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                _SetupMenuIcon( MenuIcon.IconType.INVENTORY_UNKNOWN );
                break;
            case DataCardIcon.Type.FAKE_MONSTER_CARD:
                // The id comes from setupIndex and goes through the int overload, which builds a
                // placeholder Card and leaves _card null.
                _SetupCardIcon( _dci.setupIndex );
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                break;
            case DataCardIcon.Type.FAKE_MONSTER_CARD_NOFRAME:
                // noFrame only reaches CardIcon.Create when the cell has no card icon yet. An
                // existing icon is re-initialised with the new card and no frame flag.
                _SetupCardIcon( _dci.setupIndex, true );
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                break;
            case DataCardIcon.Type.ROOM_LIST:
                _SetupCardIcon( _dci.card );
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                break;
			case DataCardIcon.Type.INVENTORY_RUNES:
				_SetupRuneIcon( _dci.rune , false );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
				SetBotText( string.Empty );
				break;
			case DataCardIcon.Type.INVENTORY_ESSENCE:
				_SetupRuneEssenceIcon( _dci.essence , false );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
				SetBotText( string.Empty );
				break;
			case DataCardIcon.Type.MERCHANT_ITEM:
				_SetupMerchantIcon( _dci.merchandise , false );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
				SetBotText( string.Empty );
				break;
			case DataCardIcon.Type.MERCHANT_PURCHASESTAGE:
				_SetupMerchantPurchaseIcon( _dci.merchandise , _dci.card , _dci.isAllFloorCleared , false );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;

				string line2 = string.Empty;
				string line3 = string.Empty;

				//check enter count of the purchased stage
				GameJSON.PurchasedStageData purchasedStateData = Game.runtimeData.GetSpecificPurchasedStageData( (int)_dci.merchandise.merchandiseContent );
				int remainingAmount = purchasedStateData == null ? _dci.merchandise.remaining
					: _dci.merchandise.remaining + purchasedStateData.enterCount;

				//stage all cleared
				if( _dci.isAllFloorCleared == true ) {
					line2 = Common.ColorText(Locale.t("LABEL_1439"), new Color(1f, 0.8f, 0f, 1f));
				}

				// Chooses line3 in three steps. A finite stock with remaining 0 or less is sold
				// out and dims the cell. Otherwise a finite stock, or any positive combined
				// amount, shows that amount in green. The last branch covers an infinite stock
				// with a combined amount of 0 or less. The first test reads remaining alone, so
				// remaining 0, finite, with enterCount 1 still counts as sold out.
				if( _dci.merchandise.remaining <= 0 && _dci.merchandise.isInfiniteAmount==false ) {
					line3 = Common.ColorText(Locale.t("LABEL_1448"), new Color(0.8f, 0f, 0f));
					this.Dim( true );
				}
				else if(_dci.merchandise.isInfiniteAmount == false || remainingAmount >0) {
					//C5 item enter limit fix, sum both amount for display
					line3 = Common.ColorText(Locale.t("LABEL_1467" , new object[] { "@num" , remainingAmount}), new Color(0f, 0.8f, 0f));
				}
				else if(_dci.merchandise.isInfiniteAmount == true) {
					line3 = Common.ColorText(Locale.t("LABEL_1471"), new Color(0f, 0.8f, 0f));
				}

				// A non-empty line turns on the text and its background and hands both lines to
				// TextToggle. SetBotText(STAGE_PURCHASE) then runs on the _card set by
				// _SetupMerchantPurchaseIcon. That type has no case in SetBotText's switch, so its
				// own result string stays empty.
				if( line3 != string.Empty || line2 != string.Empty ) {
					this.addOn.BotText_TC.GetComponent<Renderer>().enabled = true;
					this.addOn.BotText_TC.SetActive( true );
					this.addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = true;
					PresetAnimation.TextToggle.Start( this.addOn.BotText_TC , line2 , line3 );
					SetBotText( BotTextType.STAGE_PURCHASE );
				}
				else if(line2 != string.Empty) {
					this.addOn.BotText_TC.GetComponent<Renderer>().enabled = true;
					this.addOn.BotText_TC.SetActive( true );
					this.addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = true;
					SetBotText( line2 );
				}

				// _SetupMerchantPurchaseIcon turns the flash on for cleared stages, and the card
				// setup does so for all-max cards. This line turns it off in both cases.
				this.addOn.flashEffect.SetActive( false );
				break;
            // Builds banner entries in three lists kept in step: bannerList holds the text,
            // bannerNameList a sprite name for soulUp_Sprite, and bannerIconList a menu-icon
            // sprite name. Entry 0 is always the required key count with the key icon. A bonus
            // entry and an event entry are added when their Common.timeDifference checks against
            // Common.UtcNow pass.
            case DataCardIcon.Type.BLACKHOLE_DUNGEON_PURCHASESTAGE:
                _SetupCardIcon(_dci.card);
                this.addOn.textBackground_Sprite.gameObject.GetComponent<MeshRenderer>().enabled = true;
                List<string> bannerList = new List<string>();
                List<string> bannerNameList = new List<string>();
                List<string> bannerIconList = new List<string>();

                int numberOfBanner = 0;

                //black hole event floor does not have stage time even though we put in 24 hours, because BE is using floors's reference
                this.addOn.botTextMenuIcon.gameObject.SetActive(true);
                this.addOn.BotText_TC.SetActive(true);
                
                // Each entry adds exactly one item to every list, so index i means the same banner
                // in all three, which the modulo lookups in the tweens rely on.
                bannerList.Add(" " + _dci.floor.requiredItemAmount.ToString());
                bannerNameList.Add("");
                bannerIconList.Add("GUILD_BLACK_KEY");

                if (Game.runtimeData.blackHoleBonus != null) {
                    if (Common.timeDifference(Watchdog.GetDateTime(Game.runtimeData.blackHoleBonus.startTime), Common.UtcNow).Ticks < 0) {
                        if (Common.timeDifference(Watchdog.GetDateTime(Game.runtimeData.blackHoleBonus.endTime), Common.UtcNow).Ticks > 0 && Game.runtimeData.blackHoleBonus.floorIds.Contains(_dci.floor.floorId.ToString())) {
                            System.TimeSpan timeDifference = Common.timeDifference(Watchdog.GetDateTime(Game.runtimeData.blackHoleBonus.endTime), Common.UtcNow);
                            // Remaining time is shown in its largest whole unit: days from 24
                            // hours up, hours from 1 hour up, otherwise minutes, each with a
                            // singular and plural label pair passed to Locale.plural. For example,
                            // 30 h 10 min truncates to 1 day, and 5 h 59 min to 5 hours.
                            if (timeDifference.TotalSeconds >= 0) {
                                int totalHours = (int)timeDifference.TotalHours;
                                if (totalHours >= 24) {
                                    bannerList.Add(Locale.plural((int)timeDifference.TotalDays, "LABEL_1856", "LABEL_1856_1"));
                                } else if (totalHours >= 1) {
                                    bannerList.Add(Locale.plural((int)timeDifference.TotalHours, "LABEL_1855", "LABEL_1855_1"));
                                } else {
                                    bannerList.Add(Locale.plural((int)timeDifference.TotalMinutes, "LABEL_1854", "LABEL_1854_1"));
                                }
                            } else {
                                bannerList.Add("");
                            }
                            bannerNameList.Add("BONUS");
                            bannerIconList.Add("");
                        }
                    }
                }
                numberOfBanner++;

                // Same window test and unit choice as the bonus entry, using the floor's stage
                // start and end times and their own label pairs.
                if (Common.timeDifference(_dci.floor.stage.startTime, Common.UtcNow).Ticks < 0) {
                    if(Common.timeDifference(_dci.floor.stage.endTime, Common.UtcNow).Ticks > 0) {

                        System.TimeSpan timeDifference = Common.timeDifference(_dci.floor.stage.endTime, Common.UtcNow);
                        if(timeDifference.TotalSeconds >= 0) {
                            int totalHours = (int)timeDifference.TotalHours;
                            if(totalHours >= 24) {
                                bannerList.Add(Locale.plural((int)timeDifference.TotalDays, "LABEL_1843", "LABEL_1843_1"));
                            }
                            else if( totalHours >= 1) {
                                bannerList.Add(Locale.plural((int)timeDifference.TotalHours, "LABEL_1842", "LABEL_1842_1"));
                            }
                            else {
                                bannerList.Add(Locale.plural((int)timeDifference.TotalMinutes, "LABEL_1841", "LABEL_1841_1"));
                            }
                        }
                        else {
                            bannerList.Add("");
                        }
                        bannerNameList.Add("EVENT");
                        bannerIconList.Add("");
                    }
                }   

                // With two or more entries, three looping iTween value tweens of 3 s each drive
                // the icon, the text and the name sprite. In each tween the onstart handler picks
                // entry counter % count and the oncomplete handler advances that tween's own
                // counter. A single entry is set once, with no animation, in the else branch.
                if(bannerList.Count > 1) {
                    int index1 = 0;
                    int index2 = 0;
                    int index3 = 0;
                    
                    // soulUp_GO is borrowed as the banner name sprite here. Init stops its tween
                    // and the card setups reset it, so the soul bonus badge recovers on a later
                    // Init.
                    this.addOn.soulUp_GO.SetActive(true);
                    this.addOn.BotText_TC.textmesh.richText = false;
                    // index1, index2 and index3 are locals captured by the lambdas, so each tween
                    // keeps its own position. They stay aligned because all three start together
                    // with the same 3 s period.
                    iTween.ValueTo(this.addOn.botTextMenuIcon.gameObject, iTween.Hash("from", 0, "to", 3, "time", 3f, "looptype", iTween.LoopType.loop, "onstart", (System.Action<object>)((val) => {
                        if(bannerIconList[index1 % bannerIconList.Count] != "") {
                            this.addOn.botTextMenuIcon.gameObject.GetComponent<MeshRenderer>().enabled = true;
                            this.addOn.botTextMenuIcon.SetSprite(this.menuIconCollectionData, bannerIconList[index1 % bannerIconList.Count]);
                        }
                        else {
                            this.addOn.botTextMenuIcon.gameObject.GetComponent<MeshRenderer>().enabled = false;
                        }
                    }), "onupdate", (System.Action<object>)((newVal) => {
                        // Maps the tween value from 0 to 3 onto alpha: below 1 fades in as v,
                        // above 2 fades out as 3 - v, and in between stays at 1. For example, 0.4
                        // gives 0.4, 1.5 gives 1 and 2.75 gives 0.25. Only the alpha channel
                        // changes.
                        float newFloat = (float)newVal;
                        if(newFloat < 1) {
                            this.addOn.botTextMenuIcon.color = new Color( this.addOn.botTextMenuIcon.color.r, this.addOn.botTextMenuIcon.color.g, this.addOn.botTextMenuIcon.color.b, newFloat);
                        }
                        else if(newFloat > 2) {
                            this.addOn.botTextMenuIcon.color = new Color( this.addOn.botTextMenuIcon.color.r, this.addOn.botTextMenuIcon.color.g, this.addOn.botTextMenuIcon.color.b,  3 - newFloat);
                        }
                        else {
                            this.addOn.botTextMenuIcon.color = new Color( this.addOn.botTextMenuIcon.color.r, this.addOn.botTextMenuIcon.color.g, this.addOn.botTextMenuIcon.color.b, 1);
                        }
                    }), "oncomplete", (System.Action<object>)((val) => {
                        ++index1;
                    }))); //Icon change
                    iTween.ValueTo(this.addOn.BotText_TC.gameObject, iTween.Hash("from", 0, "to", 3, "time", 3f, "looptype", iTween.LoopType.loop, "onstart", (System.Action<object>)((val) => {
                        if(bannerList[index2 % bannerList.Count] != "") {
                            this.addOn.BotText_TC.GetComponent<MeshRenderer>().enabled = true;
                            // Entry 0, the key count, is left-aligned beside the key icon, and
                            // both are shifted by how many digits requiredItemAmount has, from one
                            // to four. Amounts of 10000 or more match no range and keep their
                            // previous positions. Other entries are centred at one fixed position.
                            switch(index2 % bannerList.Count) {
                                case 0:
                                    SetBotText(bannerList[index2 % bannerList.Count], TextAnchor.MiddleLeft);
                                    this.addOn.BotText_TC.textmesh.alignment = TextAlignment.Left;
                                    if(_dci.floor.requiredItemAmount < 10) {
                                        this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-20, 9, -10);
                                        this.addOn.BotText_TC.transform.localPosition = new Vector3(51, -95.5f, -30);
                                    }
                                    else if(_dci.floor.requiredItemAmount >= 10 && _dci.floor.requiredItemAmount < 100) {
                                        this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-22, 9, -10);
                                        this.addOn.BotText_TC.transform.localPosition = new Vector3(48, -95.5f, -30);
                                    }
                                    else if(_dci.floor.requiredItemAmount >= 100 && _dci.floor.requiredItemAmount < 1000) {
                                        this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-29, 9, -10);
                                        this.addOn.BotText_TC.transform.localPosition = new Vector3(42, -95.5f, -30);
                                    }
                                    else if(_dci.floor.requiredItemAmount >= 1000 && _dci.floor.requiredItemAmount < 10000) {
                                        this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-33, 9, -10);
                                        this.addOn.BotText_TC.transform.localPosition = new Vector3(37, -95.5f, -30);
                                    }
                                    break;
                                default:
                                    SetBotText(bannerList[index2 % bannerList.Count], TextAnchor.MiddleCenter);
                                    this.addOn.BotText_TC.textmesh.alignment = TextAlignment.Center;
                                    this.addOn.BotText_TC.transform.localPosition = new Vector3(50, -95.5f, -30);
                                    break;
                            }
                        }
                        else {
                            this.addOn.BotText_TC.GetComponent<MeshRenderer>().enabled = false;
                        }
                    }), "onupdate", (System.Action<object>)((newVal) => {
                        float newFloat = (float)newVal;
                        if(newFloat < 1) {
                            // The text fades through its renderer's material colour instead of the
                            // textmesh colour, and the colour is forced to white with the computed
                            // alpha.
                            this.addOn.BotText_TC.renderer.material.color = new Color( 1, 1, 1, newFloat);
                        }
                        else if(newFloat > 2) {
                            this.addOn.BotText_TC.renderer.material.color = new Color( 1, 1, 1,  3 - newFloat );
                        }
                        else {
                            this.addOn.BotText_TC.renderer.material.color = new Color( 1, 1, 1, 1 );
                        }
                    }), "oncomplete", (System.Action<object>)((val) => {
                        ++index2;
                    })));//Text change
                    iTween.ValueTo(this.addOn.soulUp_GO.gameObject, iTween.Hash("from", 0, "to", 3, "time", 3f, "looptype", iTween.LoopType.loop, "onstart", (System.Action<object>)((val) => {
                        if(bannerNameList[index3 % bannerNameList.Count] != "") {
                            this.addOn.soulUp_GO.GetComponent<MeshRenderer>().enabled = true;
                            // Name sprites come from normalCollectionData even in tutorial mode,
                            // and the banner icons come from menuIconCollectionData, not from
                            // _dci.collectionData.
                            this.addOn.soulUp_Sprite.SetSprite(this.normalCollectionData, bannerNameList[index3 % bannerNameList.Count]);
                        }
                        else {
                            this.addOn.soulUp_GO.GetComponent<MeshRenderer>().enabled = false;
                        }
                    }), "onupdate", (System.Action<object>)((newVal) => {
                        float newFloat = (float)newVal;
                        if(newFloat < 1) {
                            this.addOn.soulUp_Sprite.color = new Color( this.addOn.soulUp_Sprite.color.r, this.addOn.soulUp_Sprite.color.g, this.addOn.soulUp_Sprite.color.b, newFloat);
                        }
                        else if(newFloat > 2) {
                            this.addOn.soulUp_Sprite.color = new Color( this.addOn.soulUp_Sprite.color.r, this.addOn.soulUp_Sprite.color.g, this.addOn.soulUp_Sprite.color.b, 3 - newFloat);
                        }
                        else {
                            this.addOn.soulUp_Sprite.color = new Color( this.addOn.soulUp_Sprite.color.r, this.addOn.soulUp_Sprite.color.g, this.addOn.soulUp_Sprite.color.b, 1);
                        }
                    }), "oncomplete", (System.Action<object>)((val) => {
                        ++index3;
                    }))); //Sprite change
                }
                else {
                    // With only the key-count entry, the icon, text and positions are set once
                    // without any tween. The position table is the same as entry 0's in the
                    // animated branch.
                    if(bannerIconList[0] != "") {
                        this.addOn.botTextMenuIcon.SetSprite(this.menuIconCollectionData, bannerIconList[0]);
                    }
                    if(bannerList[0] != "") {
                        SetBotText(bannerList[0], TextAnchor.MiddleLeft);

                        if(_dci.floor.requiredItemAmount < 10) {
                            this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-20, 9, -10);
                            this.addOn.BotText_TC.transform.localPosition = new Vector3(51, -95.5f, -30);
                        }
                        else if(_dci.floor.requiredItemAmount >= 10 && _dci.floor.requiredItemAmount < 100) {
                            this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-22, 9, -10);
                            this.addOn.BotText_TC.transform.localPosition = new Vector3(48, -95.5f, -30);
                        }
                        else if(_dci.floor.requiredItemAmount >= 100 && _dci.floor.requiredItemAmount < 1000) {
                            this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-29, 9, -10);
                            this.addOn.BotText_TC.transform.localPosition = new Vector3(42, -95.5f, -30);
                        }
                        else if(_dci.floor.requiredItemAmount >= 1000 && _dci.floor.requiredItemAmount < 10000) {
                            this.addOn.botTextMenuIcon.gameObject.transform.localPosition = new Vector3(-33, 9, -10);
                            this.addOn.BotText_TC.transform.localPosition = new Vector3(37, -95.5f, -30);
                        }
                    }
                    if(bannerNameList[0] != "") {
                        this.addOn.soulUp_Sprite.SetSprite(this.normalCollectionData, bannerNameList[0]);
                    }
                }

                this.addOn.flashEffect.SetActive(false);
                break;
			case DataCardIcon.Type.INVENTORY_RUNES_NONE:
				_SetupMenuIcon( MenuIcon.IconType.RUNE_NONE );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
				break;
			case DataCardIcon.Type.INVENTORY_RUNES_ADD:
				_SetupMenuIcon( MenuIcon.IconType.RUNE_EXTEND );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
				break;
			case DataCardIcon.Type.INVENTORY_RUNES_REMOVE:
				_SetupMenuIcon( MenuIcon.IconType.RUNE_REMOVE );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
				break;
			case DataCardIcon.Type.GALLERY_RUNES:
				_SetupRuneIcon( _dci.rune , true );
				SetBotText( string.Empty );
				break;
			case DataCardIcon.Type.GALLERY_RUNES_UNSEEN:
				_SetupMenuIcon( MenuIcon.IconType.RUNE_UNKNOWN );
				SetBotText( string.Empty );
				break;
			case DataCardIcon.Type.AVG_ANONYMOUS:
				_SetupMenuIcon( MenuIcon.IconType.AVG_ANONYMOUS );
				addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
				SetBotText( string.Empty );
				break;
            case DataCardIcon.Type.EMOJI:
                // Uses the sprite-name overload with the collection Init just chose, then turns on
                // the emoji icon's frame sprite when the menu icon exists.
                _SetupMenuIcon(_dci.collectionData, _dci.emoji.spriteName);
                addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = false;
                SetBotText(string.Empty);
                if(_menuIcon != null) {
                    _menuIcon.frame_Sprite.gameObject.SetActive(true);
                }
                break;
        }

        // Runs after the switch, so a caller's hook can override anything the switch set. It
        // receives both the data and this cell.
        if(_dci.initAction != null)
        {
            _dci.initAction(_dci, this);
        }
	}


    /// <summary>
    /// Rebuilds from the card the existing CardIcon already holds and forwards isSkinChange.
    /// Nothing happens when there is no card icon or it holds no card. The setup reads
    /// _dci.collectionData, so Init must have run before this.
    /// </summary>
    public void ReloadCardIcon( bool isSkinChange = false ) {
        if ( _cardIcon != null && _cardIcon.card != null ) {
            _SetupCardIcon( _cardIcon.card , isSkinChange );
        }
    }

    /// <summary>
    /// For monster card on card icon only.
    /// </summary>
    /// <param name="monsterId">Monster identifier.</param>
    private void _SetupCardIcon( int monsterId, bool noFrame = false ) {
        //hide all other icons first
        if ( _cardIcon != null ) _cardIcon.gameObject.SetActive( true );
        // Shows a placeholder card for a monster id. The existing card icon is activated and the
        // other kinds are hidden. _card is not set here, so after Init ShowRace and the other
        // _card readers see this cell as having no card.
        if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
        if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
        if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );
        if ( _merchantIcon != null )_merchantIcon.gameObject.SetActive( false );
        if ( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

        if ( _cardIcon == null ) {
            // The placeholder Card is built from the monster id with fixed constructor values and
            // used only for display.
            Card tmpCard = new Card( monsterId , 1 , 1 , 0 , 0 , 0 , 0 , false , 0 );

            _cardIcon = CardIcon.Create( tmpCard , container_GO.transform , noFrame );
            _cardIcon.transform.localScale = Vector3.one;
            _cardIcon.passThrough = true;
        }
        else {
            _cardIcon.Init( new Card( monsterId , 1 , 1 , 0 , 0 , 0 , 0 , false , 0 ) );
        }

        //remove new because no value
        addOn.myFav.gameObject.SetActive( false );
        addOn.new_GO.SetActive( false );//for icon only dun show is new
        addOn.expUp_GO.SetActive( false );
        addOn.soulUp_GO.SetActive( false );

        // Reloaded on each setup so the selection sprites come from whichever collection Init
        // chose.
        addOn.selected_Sprite.SetSprite( _dci.collectionData , "iconSelected" );
        addOn.selectedAura_Sprite.SetSprite( _dci.collectionData , "iconSelectedAura" );
    }

    /// <summary>
    /// Sets up ingredient icon for inventory/ingredients 
    /// </summary>
    /// <param name="ingredient">ingredient</param>
    private void _SetupIngredient(Ingredient ingredient){
        
        //hide all other icons first
        if ( _cardIcon != null ) _cardIcon.gameObject.SetActive( true );
        // Shows an ingredient as a card-style icon built with ingredient.CreateFakeCard, along
        // with its stock quantity, new badge and selected count. _card gets one fake card, and the
        // CardIcon receives a separate one from another call.
        if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
        if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
        if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );
        if ( _merchantIcon != null )_merchantIcon.gameObject.SetActive( false );

        this.ingredient = ingredient;
        _card = ingredient.CreateFakeCard();

        Monster monsterData = null;
        // A missing monster only logs an error. The fake card is still shown, and the race,
        // element and background steps below are skipped while monsterData is null.
        if(Game.database.monsters.ContainsKey(ingredient.MonsterId)){
            monsterData = Game.database.monsters[ingredient.MonsterId];
        }
          
        if(monsterData == null){
            Debug.LogError("the monster of the ingredient does not exist!");
        }

        if ( _cardIcon == null ) {

            _cardIcon = CardIcon.Create( ingredient.CreateFakeCard() , container_GO.transform );
            _cardIcon.transform.localScale = Vector3.one;
            _cardIcon.passThrough = true;
        }
        else {
            _cardIcon.Init( ingredient.CreateFakeCard() );
        }

        // When the list exists, the new tag and count badge are hidden first and then shown for
        // every entry matching this monster. A later matching entry overwrites the badge with its
        // own isNewCount. When the list is null, both keep their previous state.
        if(Game.runtimeData.newStackableMonsterList != null){
            addOn.new_GO.SetActive(false);
            CountDisplay.SetActive(false);
            foreach(var m in Game.runtimeData.newStackableMonsterList){
                if(m.monsterId == ingredient.MonsterId){
                    addOn.new_GO.SetActive(true);
                    CountDisplay.SetActive(true);
                    CountDisplay.SetBadge(m.isNewCount);
                }
			}
        }
				
        // Activated here as well because the check at the top only activates an icon that already
        // existed.
        _cardIcon.gameObject.SetActive(true);
        addOn.flashEffect.SetActive( false );
        addOn.myFav.gameObject.SetActive( false );
        addOn.expUp_GO.SetActive( false );
        addOn.soulUp_GO.SetActive( false );
		addOn.extractableSoul_GO.SetActive( false );
        addOn.upgradeBonus_GO.SetActive( false );
        //Selection Sprites reset for ingredient
        addOn.selected_Sprite.SetSprite( _dci.collectionData, "iconSelected" );
        addOn.selectedAura_Sprite.SetSprite( _dci.collectionData , "iconSelectedAura" );

        if(monsterData != null){
            addOn.race_Sprite.SetSprite(_dci.collectionData, Common.Race2SpriteWithoutBg(monsterData.type));
            addOn.element_Sprite.SetSprite(_dci.collectionData, Common.Element2SpriteColorOnly(monsterData.element));
        }
        //Load the ingredient indicies, track its selected in the paged selection grid view
        if ( Game.runtimeData.selectionGridView != null && Game.runtimeData.selectionGridView.selectedIds != null ) {
            addOn.ingredientIndices = new List<int>();
            for (int index = 0; index < Game.runtimeData.selectionGridView.selectedIds.Length; ++index ) {
                if ( Game.runtimeData.selectionGridView.selectedIds[ index ] == ingredient.MonsterId && Game.runtimeData.selectionGridView.selectedIngredients[ index ] != null ) {
                    addOn.ingredientIndices.Add( index );
                    Game.runtimeData.selectionGridView.selectedIngredients[ index ] = ingredient;
                }
            }
        }

        // An ingredient with zero stock is drawn darkened; any positive quantity is drawn
        // normally.
        if(this.ingredient.Quantity > 0) {
            _cardIcon.SetDarken(false);
        }
        else {
            _cardIcon.SetDarken(true);
        }

        addOn.BotText_TC.SetActive( true );
        // Quantities above 9999 show "9999+" in red, and anything else shows the exact number in
        // white. For example, 12000 gives 9999+ and 9999 gives 9999. Both the TextContent and
        // textmesh colours are set before Commit.
        if ( this.ingredient.Quantity > 9999 ) {
            SetBotText( "9999+" );
            addOn.BotText_TC.color = Color.red;
            addOn.BotText_TC.textmesh.color = Color.red;
            addOn.BotText_TC.Commit();
        }
        else {
            SetBotText( this.ingredient.Quantity.ToString() );
            addOn.BotText_TC.color = Color.white;
            addOn.BotText_TC.textmesh.color = Color.white;
            addOn.BotText_TC.Commit();
        }


        // Background and overlay materials depend on rarity, star, attribute and supreme-evolve
        // rate, and are applied only in whitelisted views when the monster was found.
        if ( _viewsWhiteList.Contains( ViewController.currentViewIndex ) && monsterData != null )  {
            addOn.cardBackground_Renderer.enabled = true;
            addOn.cardBackground_Renderer.sharedMaterial = PresetAnimation.GetCardIconBackgroundMaterial( monsterData.rare , monsterData.star , ( Element.ID ) monsterData.attribute , monsterData.supremeEvolveRate );
            addOn.overlayShinning_Renderer.enabled = true;
            addOn.overlayShinning_Renderer.sharedMaterial = PresetAnimation.GetCardIconBackgroundMaterialOverlay( monsterData.rare , monsterData.star , ( Element.ID ) monsterData.attribute , monsterData.supremeEvolveRate );
        }

        // Called last so the badge reflects the ingredientIndices just rebuilt above.
        UpdateIngredientCount();
    }
    /// <summary>
    /// For generic card across the board for settings. (Not only monster card).
    /// </summary>
    /// <param name="card">Card</param>
    private void _SetupCardIcon( Card card, bool isSkinChange = false ) {
        // Generic card setup. It stores the card in _card, shows or creates the CardIcon, and
        // derives every badge from the card and the current view. Creation passes only the card,
        // while reuse forwards -1 and isSkinChange to CardIcon.Init.
        _card = card;

        //hide all other icons first
        if ( _cardIcon != null ) {
            _cardIcon.gameObject.SetActive( true );
        }
        if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
        if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
        if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );
        if ( _merchantIcon != null )_merchantIcon.gameObject.SetActive( false );
        if ( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

        if ( _cardIcon == null ) {

            _cardIcon = CardIcon.Create( card , container_GO.transform );
            
            _cardIcon.transform.localScale = Vector3.one;
            _cardIcon.passThrough = true;
        }
        else {
            _cardIcon.Init( card , -1 , isSkinChange );
            _cardIcon.transform.localScale = Vector3.one;
        }

        // This only ever turns the flash on. Turning it off depends on Init, or a later caller,
        // having reset it.
        if ( _card.isAllMax() ) {
            addOn.flashEffect.SetActive( true );
        }

        //Set favourite or bookmark
        int checkSetting = 0;
        if(card.bookmark && card.showBookmark) {
            checkSetting++;
        }
        if(card.sticky && card.showSticky) {
            checkSetting += 10;
        }

        switch(checkSetting) {
            case 1: //Bookmark only
                addOn.myFav.gameObject.SetActive( true );
                addOn.myFav.SetSprite( _dci.collectionData , addOn.BookmarkSpriteName );
                break;
            case 10:   //Sticky only
                addOn.myFav.gameObject.SetActive( true );
                addOn.myFav.SetSprite( _dci.collectionData , addOn.StickySpriteName );
                break;
            case 11: //Show bookmark+sticky combined
                addOn.myFav.gameObject.SetActive( true );
                addOn.myFav.SetSprite( _dci.collectionData , addOn.BookmarkStickyCombinedSpriteName );
                break;
            default: //No bookmark or no show bookmark
                addOn.myFav.gameObject.SetActive( false );
                break;
        }
        
        //Set if isNew
        if ( card.isNew && _viewsWhiteList.Contains( ViewController.currentViewIndex ) ) {
           addOn.new_GO.SetActive( true );
        } else {
            addOn.new_GO.SetActive( false );
        }

        //Set and play animation for up exp bonus
        if ( ViewController.currentViewIndex == ViewIndex.INVENTORY_TAB_LIST || ViewController.currentViewIndex == ViewIndex.INVENTORY_UPGRADE ) {
            //Check if cards has an exp boost coupon
            if ( Game.runtimeData.upgradeBonus.CheckUpgradeBonusByID( _card.seriesId ) ) {
                addOn.expUp_GO.SetActive( true );
                addOn.expUp_Sprite.color = Color.white;

                //EXP UP AND IS NEW THEY BOTH GO TO THE SAME PLACE
                addOn.new_GO.SetActive( false );
            }
            else {
                addOn.expUp_GO.SetActive( false );
            }
        }
        else {
            addOn.expUp_GO.SetActive( false );
        }

        //Set and play animation for up soul bonus
        if(ViewController.currentViewIndex == ViewIndex.INVENTORY_TAB_LIST || ViewController.currentViewIndex == ViewIndex.INVENTORY_SELL) {
            //Check if cards has an soul boost coupon
            if(Game.runtimeData.soulBonus.CheckSoulBonusByID(_card.seriesId)) {
                addOn.soulUp_GO.SetActive(true);
                addOn.soulUp_Sprite.color = Color.white;

                //SOUL UP AND IS NEW THEY BOTH GO TO THE SAME PLACE
                addOn.new_GO.SetActive(false);
            }
            else {
                addOn.soulUp_GO.SetActive(false);
            }
        }
        else {
            addOn.soulUp_GO.SetActive(false);
        }

        // Any earlier alternation is stopped first so two coroutines never drive the same sprites.
        // A new one starts only when both badges are on, because they share one place and must
        // take turns.
        if ( _soulUpAndExpUpCoroutine != null ) {
            StopCoroutine( _soulUpAndExpUpCoroutine );
        }
        if ( addOn.soulUp_GO.activeSelf && addOn.expUp_GO.activeSelf ) {
            _soulUpAndExpUpCoroutine = StartCoroutine( SoulUpAndExpUpAnimation() );
        }

        //Selection Sprites reset for cards
        addOn.selected_Sprite.SetSprite( _dci.collectionData , "iconSelected" );
        addOn.selectedAura_Sprite.SetSprite( _dci.collectionData , "iconSelectedAura" );
        addOn.race_Sprite.SetSprite( _dci.collectionData , Common.Race2SpriteWithoutBg( card.type ) );
        addOn.element_Sprite.SetSprite( _dci.collectionData , Common.Element2SpriteColorOnly( card.element ) );

        // Applied only in whitelisted views. Init disabled both renderers, so other views show no
        // background.
        if ( _viewsWhiteList.Contains( ViewController.currentViewIndex ) ) {
            addOn.cardBackground_Renderer.enabled = true;
            addOn.cardBackground_Renderer.sharedMaterial = PresetAnimation.GetCardIconBackgroundMaterial( card.rare , card.star , ( Element.ID ) card.attribute, card.supremeEvolveRate);
            addOn.overlayShinning_Renderer.enabled = true;
            addOn.overlayShinning_Renderer.sharedMaterial = PresetAnimation.GetCardIconBackgroundMaterialOverlay( card.rare , card.star , ( Element.ID ) card.attribute , card.supremeEvolveRate );
        }


        // Turned on only in the upgrade views for cards with the same-group bonus. Init's reset is
        // what turns it off.
        if ( ViewController.currentViewIndex == ViewIndex.INVENTORY_UPGRADE_SELECTION_MULTI_VIEW
            || ViewController.currentViewIndex == ViewIndex.INVENTORY_UPGRADE_SELECTION_SINGLE_VIEW
            || ViewController.currentViewIndex == ViewIndex.INVENTORY_UPGRADE ) {
            if ( card.isSameGroupBonus ){
                addOn.upgradeBonus_GO.SetActive( true );
            }
        }

        //Extractable Soul
        if ( ViewController.currentViewIndex == ViewIndex.INVENTORY_SELL ) {
            if ( card.extractableSoul > 0 ) {
                addOn.extractableSoul_GO.SetActive( true );
            }
        }
    }


    /// <summary>
    /// Alternates the soul and exp badges. One badge fades in at twice the frame time per step,
    /// which takes roughly half a second, holds at full for about a second, fades out, and then the
    /// other badge takes its turn. The loop runs while both badge objects are active and ends as
    /// soon as either is hidden.
    /// </summary>
    private System.Collections.IEnumerator SoulUpAndExpUpAnimation() {
        bool animatingExpUp = false;
        bool alphaGoingUp = true;
        float currentAlphaValue = 0.0f;

        addOn.soulUp_Sprite.color = new ColorInt( 255, 255, 255, 0 ).color;
        addOn.expUp_Sprite.color = new ColorInt( 255, 255, 255, 0 ).color;

        float alpha1StayingTime = 0.0f;
        // Checked before every step, so a cell reset by Init, or any code that hides either badge,
        // ends the coroutine on its next iteration.
        while ( addOn != null && addOn.soulUp_GO != null && addOn.expUp_GO != null && addOn.soulUp_GO.activeSelf && addOn.expUp_GO.activeSelf ) {
            yield return new WaitForSeconds( Time.deltaTime );

            if ( alphaGoingUp ) {
                currentAlphaValue += Time.deltaTime * 2.0f;

                // Only the badge whose turn it is receives the ramped alpha, and the other is
                // pinned at 0. Alpha is converted to 0..255 by truncation, so 0.5 becomes 127.
                addOn.soulUp_Sprite.color = animatingExpUp ? new ColorInt( 255, 255, 255, 0 ).color : new ColorInt( 255, 255, 255, ( int ) ( currentAlphaValue * 255.0f ) ).color;
                addOn.expUp_Sprite.color = animatingExpUp ? new ColorInt( 255, 255, 255, ( int ) ( currentAlphaValue * 255.0f ) ).color : new ColorInt( 255, 255, 255, 0 ).color;

                // Clamps at full and counts the hold time. Only after a second at full does the
                // direction flip to fading out.
                if ( currentAlphaValue >= 1.0f ) {
                    currentAlphaValue = 1.0f;

                    addOn.soulUp_Sprite.color = animatingExpUp ? new ColorInt( 255, 255, 255, 0 ).color : new ColorInt( 255, 255, 255, 255 ).color;
                    addOn.expUp_Sprite.color = animatingExpUp ? new ColorInt( 255, 255, 255, 255 ).color : new ColorInt( 255, 255, 255, 0 ).color;

                    if ( alpha1StayingTime >= 1.0f ) {
                        alpha1StayingTime = 0.0f;
                        alphaGoingUp = !alphaGoingUp;
                    }
                    else {
                        alpha1StayingTime += Time.deltaTime;
                    }
                }
            }
            else {
                currentAlphaValue -= Time.deltaTime * 2.0f;

                addOn.soulUp_Sprite.color = animatingExpUp ? new ColorInt( 255, 255, 255, 0 ).color : new ColorInt( 255, 255, 255, ( int ) ( currentAlphaValue * 255.0f ) ).color;
                addOn.expUp_Sprite.color = animatingExpUp ? new ColorInt( 255, 255, 255, ( int ) ( currentAlphaValue * 255.0f ) ).color : new ColorInt( 255, 255, 255, 0 ).color;

                // At zero the direction flips back and animatingExpUp swaps, so the next fade-in
                // belongs to the other badge. Both are set to transparent before that fade-in
                // starts.
                if ( currentAlphaValue <= 0.0f ) {
                    currentAlphaValue = 0.0f;
                    alphaGoingUp = !alphaGoingUp;
                    animatingExpUp = !animatingExpUp;

                    addOn.soulUp_Sprite.color = new ColorInt( 255, 255, 255, 0 ).color;
                    addOn.expUp_Sprite.color = new ColorInt( 255, 255, 255, 0 ).color;
                }
            }
        }
    }

	/// <summary>
	/// Shows a rune. It stores the rune in _rune, which ShowSkillIcon reads, hides the other kinds,
	/// creates or re-initialises the RuneIcon, then fills the fever-skill slots and badges. Unlike
	/// the card setup, bookmark and sticky count here without any show flags.
	/// </summary>
	private void _SetupRuneIcon( Rune rune, bool isGallery ) {

		_rune = rune;

		//hide all other icons first
		if( _cardIcon != null ) {
			_cardIcon.gameObject.SetActive( false );
		}

		if( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
		if( _runeIcon != null ) _runeIcon.gameObject.SetActive( true );
		if( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );
		if( _merchantIcon != null ) _merchantIcon.gameObject.SetActive( false );
		if( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

		if( _runeIcon == null ) {

			_runeIcon = RuneIcon.Create( rune , container_GO.transform );

			_runeIcon.transform.localScale = Vector3.one;
		}
		else {
			_runeIcon.Init( rune );
		}
        
        // Slot i shows rune.feverSkills[i] only when that skill exists, has a skillType above 0
        // and a real fever type; otherwise the slot is hidden. For example, three slots and a rune
        // with two skills, the second of type NO_SKILL_TYPE, show slot 0 alone.
        for( int i = 0; i < addOn.feverskill_Sprite.Length; i++) {
            
            if ( i < rune.feverSkills.Length ) {
                if ( rune.feverSkills[ i ].skillType > 0 && rune.feverSkills[ i ].feverSkillType != FeverSkillObject.FeverSkillType.NO_SKILL_TYPE ) {
                    addOn.feverskill_Sprite[i].gameObject.SetActive(true);
                    // _GetSkillTypeSpriteName returns an empty name for types other than the four
                    // it maps.
                    addOn.feverskill_Sprite[ i ].SetSprite( _dci.collectionData , _GetSkillTypeSpriteName( rune.feverSkills[ i ].feverSkillType) );
                } else {
                    addOn.feverskill_Sprite[i].gameObject.SetActive( false );
                }
            }
            else {
                addOn.feverskill_Sprite[i].gameObject.SetActive(false);
            }
        }
        
        _runeIcon.passThrough = true;
		addOn.expUp_GO.SetActive( false );
		addOn.soulUp_GO.SetActive( false );

		//Set favourite or bookmark
		int checkSetting = 0;
		if( rune.bookmark ) {
			checkSetting++;
		}

		if( rune.sticky ) {
			checkSetting += 10;
		}

		switch( checkSetting ) {
			case 1: //Bookmark only
				addOn.myFav.gameObject.SetActive( true );
				addOn.myFav.SetSprite( _dci.collectionData , addOn.BookmarkSpriteName );
				break;
			case 10:   //Sticky only
				addOn.myFav.gameObject.SetActive( true );
				addOn.myFav.SetSprite( _dci.collectionData , addOn.StickySpriteName );
				break;
			case 11: //Show bookmark+sticky combined
				addOn.myFav.gameObject.SetActive( true );
				addOn.myFav.SetSprite( _dci.collectionData , addOn.BookmarkStickyCombinedSpriteName );
				break;
			default: //No bookmark or no show bookmark
				addOn.myFav.gameObject.SetActive( false );
				break;
		}

		//Set if isNew
		if( rune.isNew && _viewsWhiteList.Contains( ViewController.currentViewIndex ) ) {
			addOn.new_GO.SetActive( true );
		}
		else {
			addOn.new_GO.SetActive( false );
		}

        // Gallery runes have the RuneIcon's star container moved by -17.
        if ( isGallery ) {
            _runeIcon.MoveStarContainer( -17f );
        }
	}

	/// <summary>
	/// Shows a shop item by delegating on its type. Rune-like items go to the rune or essence
	/// setups, cards and skins to the card setup, and story, gift, guild key and coin items to a
	/// MenuIcon. The merchant icon is activated early, but the delegated rune, essence and card
	/// setups hide it again.
	/// </summary>
	private void _SetupMerchantIcon( Merchandise merchandise, bool isGallery ) {

		_merchandise = merchandise;

		//hide all other icons first
		if( _cardIcon != null ) {
			_cardIcon.gameObject.SetActive( false );
		}
		if( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
		if( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
		if( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );
		if( _merchantIcon != null ) _merchantIcon.gameObject.SetActive( true );
		if( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

		switch( _merchandise.merchandiseType ) {
			case RewardType.DRAGON_CRAFT:
				// DRAGON_CRAFT content must be a Fever; a rune is built from its feverId for
				// display.
				Fever runeData = (Fever)_merchandise.merchandiseContent;
				Rune newRune = new Rune( runeData.feverId );
				_SetupRuneIcon( newRune , false );
				break;

			case RewardType.CARD:
				Card card = (Card)merchandise.merchandiseContent;
				_SetupCardIcon( card );
				break;

			case RewardType.MONSTER_SKIN:
				MonsterSkinInfo skin = (MonsterSkinInfo)merchandise.merchandiseContent;
				// The dictionary lookup throws KeyNotFoundException when the skin's monster is not
				// in the database. The card is built from monster.maxLevel, the maxLevel of the
				// first normal skill and skin.skinUid.
				Monster monster = Game.database.monsters[ skin.monsterId ];
				Card skinCard = new Card( monster.monsterId , monster.maxLevel , monster.findNormalSkillBySkillID( monster.GetNormalSkillIDAtIndex( 0 ) ).maxLevel , 0 , 0 , skin.skinUid , 0 , false , 0 );
				_SetupCardIcon( skinCard );
				break;

			case RewardType.STORY_ITEM:
			case RewardType.GIFT_PACK:
            case RewardType.GUILD_KEY:
            case RewardType.COIN:
                this.addOn.soulUp_GO.SetActive(false);
                this.addOn.expUp_GO.SetActive(false);
                addOn.myFav.gameObject.SetActive(false);
                addOn.new_GO.SetActive(false);

                // The only place the merchant icon is created. Later items of these types
                // re-initialise the same one.
                if ( _merchantIcon == null ) {
                    _merchantIcon = MenuIcon.Create( merchandise , container_GO.transform );
                }
                else {
                    _merchantIcon.Init( merchandise );
                }

                _merchantIcon.passThrough = true;
                break;
            case RewardType.RUNE_CUSTOM:
                // merchandiseValue is parsed with '#' as the separator, and the resulting rune is
                // assigned the current user's uid.
                GameJSON.RuneItem runeDataCustom = GameJSON.ObjectParser.ParseRune(_merchandise.merchandiseValue, '#');
                Rune newRuneCustom = new Rune( runeDataCustom );
                newRuneCustom.uid = Game.runtimeData.user.uid;
                _SetupRuneIcon( newRuneCustom , false );

                break;
            case RewardType.RUNE_ESSENCE:
                GameJSON.RuneEssenceGenusItem genusData = GameJSON.ObjectParser.ParseRuneEssenceGenus( _merchandise.merchandiseValue, '#' );
                RuneEssence runeEssence = new RuneEssence( genusData );

                _SetupRuneEssenceIcon( runeEssence, false );
                break;
			default:
				// Unhandled types only log, leaving the cell with Init's reset state and the
				// merchant icon activated above, if it exists.
				Watchdog.LogError( "[MerchandiseOverlayDisplay] Unhandle merchandise type = " + merchandise.merchandiseType );
				break;
		}
	}

	/// <summary>
	/// Stores the merchandise and shows the stage's card through the card setup, which hides the
	/// merchant icon again. The flash for cleared stages is set before that call, and Init's
	/// stage-purchase case turns the flash off once setup is done.
	/// </summary>
	private void _SetupMerchantPurchaseIcon( Merchandise merchandise, Card card, bool isCleared, bool isGallery ) {

		_merchandise = merchandise;

		//hide all other icons first
		if ( _cardIcon != null ) {
			_cardIcon.gameObject.SetActive( false );
		}
		if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
		if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
		if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );
		if ( _merchantIcon != null )_merchantIcon.gameObject.SetActive( true );
		if ( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

		if ( isCleared ) {
			addOn.flashEffect.SetActive( true );
		}

		_SetupCardIcon( card );
	}

    /// <summary>
    /// Maps the four fever skill types to sprite names. Any other value, including NO_SKILL_TYPE,
    /// gives string.Empty.
    /// </summary>
    private string _GetSkillTypeSpriteName( FeverSkillObject.FeverSkillType feverSkillType ) {
        string result = string.Empty;
        switch ( feverSkillType ) {
            case FeverSkillObject.FeverSkillType.ATTACK:
                result = "RUNE_ATTACK";
                break;
            case FeverSkillObject.FeverSkillType.CHANGE:
                result = "RUNE_CHANGE";
                break;
            case FeverSkillObject.FeverSkillType.DEFEND:
                result = "RUNE_DEFEND";
                break;
            case FeverSkillObject.FeverSkillType.SPECIAL:
                result = "RUNE_SPECIAL";
                break;
        }

        return result;
    }

    /// <summary>
    /// Essence counterpart of the rune setup. It stores _runeEssence, shows its icon, and uses only
    /// the first fever-skill slot for the essence's single skill; every other slot is hidden.
    /// Bookmark and sticky are encoded the same way as for runes.
    /// </summary>
    private void _SetupRuneEssenceIcon( RuneEssence runeEssence, bool isGallery ) {

        _runeEssence = runeEssence;

        //hide all other icons first
        if ( _cardIcon != null ) {
            _cardIcon.gameObject.SetActive( false );
        }

        if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
        if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
        if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( true );
        if ( _merchantIcon != null ) _merchantIcon.gameObject.SetActive( false );
        if ( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

        if ( _essenceIcon == null ) {

            _essenceIcon = EssenceIcon.Create( runeEssence , container_GO.transform );

            _essenceIcon.transform.localScale = Vector3.one;
        }
        else {
            _essenceIcon.Init( runeEssence );
        }
     
        // Every slot is hidden first, and slot 0 is turned back on only for a real skill with
        // skillType above 0.
        for ( int i = 0; i < addOn.feverskill_Sprite.Length; i++ ) {
            addOn.feverskill_Sprite[i].gameObject.SetActive( false );

            if ( i == 0 && runeEssence.skill != null ) {
                if ( runeEssence.skill.skillType > 0 && runeEssence.skill.feverSkillType != FeverSkillObject.FeverSkillType.NO_SKILL_TYPE ) {
                    addOn.feverskill_Sprite[0].gameObject.SetActive( true );
                    addOn.feverskill_Sprite[ 0 ].SetSprite( _dci.collectionData , _GetSkillTypeSpriteName( runeEssence.skill.feverSkillType ) );
                }
            }
        }
        
        _essenceIcon.passThrough = true;
        addOn.expUp_GO.SetActive( false );
        addOn.soulUp_GO.SetActive( false );

        //Set favourite or bookmark
        int checkSetting = 0;
        if ( runeEssence.bookmark ) {
            checkSetting++;
        }

        if ( runeEssence.sticky ) {
            checkSetting += 10;
        }

        switch ( checkSetting ) {
            case 1: //Bookmark only
                addOn.myFav.gameObject.SetActive( true );
                addOn.myFav.SetSprite( _dci.collectionData , addOn.BookmarkSpriteName );
                break;
            case 10:   //Sticky only
                addOn.myFav.gameObject.SetActive( true );
                addOn.myFav.SetSprite( _dci.collectionData , addOn.StickySpriteName );
                break;
            case 11: //Show bookmark+sticky combined
                addOn.myFav.gameObject.SetActive( true );
                addOn.myFav.SetSprite( _dci.collectionData , addOn.BookmarkStickyCombinedSpriteName );
                break;
            default: //No bookmark or no show bookmark
                addOn.myFav.gameObject.SetActive( false );
                break;
        }

        //Set if isNew
        if ( runeEssence.isNew && _viewsWhiteList.Contains( ViewController.currentViewIndex ) ) {
            addOn.new_GO.SetActive( true );
        }
        else {
            addOn.new_GO.SetActive( false );
        }
    }


    /// <summary>
    /// Sets up the menu icon
    /// </summary>
    /// <param name="collection">tk2dSpriteCollectionData data that save all sprites.</param>
    /// <param name="textureSpriteName">text string name of texture</param>
    private void _SetupMenuIcon( tk2dSpriteCollectionData collection, string textureSpriteName ) {
        //hide all other icons first
        if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( true );
        // Menu icon with an explicit sprite, anchored upper-left. Card, rune and essence icons are
        // hidden before it is built, and merchant and count badge after. ShowRace(false) always
        // disables the race sprite.
        if ( _cardIcon != null ) _cardIcon.gameObject.SetActive( false );
        if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
        if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );

        if ( _menuIcon == null ) {

            _menuIcon = MenuIcon.Create( collection , textureSpriteName , container_GO.transform , IconAnchor.UpperLeft );
        }
        else {
            _menuIcon.Init( collection , textureSpriteName , IconAnchor.UpperLeft );
        }

        if ( _merchantIcon != null ) _merchantIcon.gameObject.SetActive( false );
        if ( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

        addOn.new_GO.SetActive( false );
        addOn.expUp_GO.SetActive( false );
        addOn.soulUp_GO.SetActive( false );

        ShowRace( false );
    }

    /// <summary>
    /// Sets up the menu icon.
    /// </summary>
    /// <param name="menuIconType">enum from MenuIcon.IconType</param>
    private void _SetupMenuIcon( MenuIcon.IconType menuIconType ) {
        //hide all other icons first
        if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( true );
        // Same flow as the sprite-name overload, but the icon comes from a built-in
        // MenuIcon.IconType.
        if ( _cardIcon != null ) _cardIcon.gameObject.SetActive( false );
        if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
        if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );

        if ( _menuIcon == null ) {

            _menuIcon = MenuIcon.Create( menuIconType , container_GO.transform );
        }
        else {
            _menuIcon.Init( menuIconType );
        }

        if ( _merchantIcon != null ) _merchantIcon.gameObject.SetActive( false );
        if ( _countDisplay != null ) _countDisplay.gameObject.SetActive( false );

        addOn.new_GO.SetActive( false );
        addOn.expUp_GO.SetActive( false );
        addOn.soulUp_GO.SetActive( false );

        ShowRace( false );
    }

    
    /// <summary>
    /// Shows a texture-based icon, created once and re-initialised with each new texture. It hides
    /// the menu, card, rune and essence icons but not the merchant icon or count badge. Reset hides
    /// it.
    /// </summary>
    public void SetupImIcon( Texture2D texture) {
        if ( _menuIcon != null ) _menuIcon.gameObject.SetActive( false );
        if ( _cardIcon != null ) _cardIcon.gameObject.SetActive( false );
        if ( _runeIcon != null ) _runeIcon.gameObject.SetActive( false );
        if ( _essenceIcon != null ) _essenceIcon.gameObject.SetActive( false );

        if ( _imIcon != null ) {
            _imIcon.gameObject.SetActive( true );
            _imIcon.init(texture);
        }
        else {
            _imIcon =  IMIcon.Create( texture , container_GO.transform);
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame. After that, Unity's overloaded null comparison
    /// treats _imIcon as null, so a later SetupImIcon creates a new icon.
    /// </summary>
    public void RemoveImIcon() {
        if ( _imIcon != null ) {
            GameObject.Destroy( _imIcon.gameObject );
        }
    }
    /// <summary>
    /// Shows the specified resource icon
    /// Stretched because announcement messes up reserved collider
    /// </summary>
    public override void Show() {
        // The collider, the enable flag and the container all come back on together.
        this.collider.enabled = true;
        this.enable = true;
        this.container_GO.SetActive(true);
    }

    /// <summary>
    /// Hides the specified resource icon
    /// Stretched because announcement messes up reserved collider
    /// </summary>
    public override void Hide() {
        // Turns off the collider and the container but leaves the enable flag as it was.
        this.collider.enabled = false;
        this.container_GO.SetActive(false);
    }

    /// <summary>
    /// Transparent the icon.
    /// </summary>
    /// <param name="isTransparent">If set to <c>true</c> is transparent.</param>
    public void Transparent( bool isTransparent ) {
        // Applies to every child icon that has been created, whether shown or not. rareEffect_GO
        // follows the card icon only and is hidden while it is transparent.
        if ( _cardIcon != null ) {
            _cardIcon.SetTransparent( isTransparent );
            rareEffect_GO.SetActive( !isTransparent );
        }

        if ( _runeIcon != null ) {
            _runeIcon.SetTransparent( isTransparent );
        }

        if ( _essenceIcon != null ) {
            _essenceIcon.SetTransparent( isTransparent );
        }

        if ( _merchantIcon != null ) {
            _merchantIcon.SetTransparent( isTransparent );
        }


        if ( _menuIcon != null ) {
            _menuIcon.SetTransparent( isTransparent );
        }
    }

    /// <summary>
    /// Dim the icon.
    /// </summary>
    /// <param name="isDim">If set to <c>true</c> is dimmed.</param>
    public void Dim( bool isDim ) {
        // Same pattern as Transparent, using darkening. rareEffect_GO is hidden while a card icon
        // is dimmed.
        if ( _cardIcon != null ) {
            _cardIcon.SetDarken( isDim );
            rareEffect_GO.SetActive( !isDim );
        }

        if ( _runeIcon != null ) {
            _runeIcon.SetDarken( isDim );
        }

        if ( _essenceIcon != null ) {
            _essenceIcon.SetDarken( isDim );
        }

        if ( _merchantIcon != null ) {
            _merchantIcon.SetDarken( isDim );
        }

        if ( _menuIcon != null ) {
            _menuIcon.SetDarken( isDim );
        }
    }

    /// <summary>
    /// With a card, the race sprite's renderer follows show, and showing it hides the new tag that
    /// shares its space. Without a card (placeholder, rune, menu) the renderer is always off.
    /// </summary>
    public void ShowRace( bool show = true ) {
        if ( _card != null ) {
            addOn.race_Sprite.GetComponent<Renderer>().enabled = show;
            if ( show ) {
                addOn.new_GO.SetActive( false );
            }
        }
        else {
            addOn.race_Sprite.GetComponent<Renderer>().enabled = false;
        }
    }

    /// <summary>
    /// For a rune, or an essence when no rune is set, showing skills also hides the icon's rarity
    /// stars, and nothing here turns them back on. With neither set, the skill sprites are always
    /// off.
    /// </summary>
    public void ShowSkillIcon( bool show = true ) {
        if ( _rune != null ) {
            if ( _runeIcon != null && show ) {
                foreach ( tk2dSprite star in _runeIcon.rareStars ) {
                    star.gameObject.SetActive( false );
                }
            }
            foreach ( tk2dSprite skillSprite in addOn.feverskill_Sprite ) {
                skillSprite.GetComponent<Renderer>().enabled = show;
            }
        }
        else if ( _runeEssence != null ) {
            if ( _essenceIcon != null && show ) {
                foreach ( tk2dSprite star in _essenceIcon.rareStars ) {
                    star.gameObject.SetActive( false );
                }
            }
            foreach ( tk2dSprite skillSprite in addOn.feverskill_Sprite ) {
                skillSprite.GetComponent<Renderer>().enabled = show;
            }
        }
        else {
            foreach ( tk2dSprite skillSprite in addOn.feverskill_Sprite ) {
                skillSprite.GetComponent<Renderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Set by the card and ingredient setups and cleared by Init. ShowRace, SetBotText, SetMidText,
    /// the story methods and SetArenaBuffEffect read it.
    /// </summary>
    private Card _card;
    private Coroutine _soulUpAndExpUpCoroutine;
    /// <summary>
    /// Set by the rune setup and cleared by Init. _runeEssence is set by the essence setup and not
    /// cleared anywhere here.
    /// </summary>
    private Rune _rune;
    private RuneEssence _runeEssence;
    private Merchandise _merchandise;
    public Ingredient ingredient;

    /// <summary>
    /// Views in which the new tag and the card background materials are shown. Each is checked with
    /// Contains against ViewController.currentViewIndex, so adding a view here enables both.
    /// </summary>
    private ViewIndex[] _viewsWhiteList = new ViewIndex[] {
        //Cardicon
        ViewIndex.INVENTORY_TAB_LIST,
        ViewIndex.INVENTORY_SELL,
        ViewIndex.INVENTORY_UPGRADE_SELECTION_MULTI_VIEW,
        ViewIndex.INVENTORY_UPGRADE_SELECTION_SINGLE_VIEW,
        ViewIndex.TEAM_SELECTION_MULTI,
        ViewIndex.TEAM_SELECTION_SINGLE,
        ViewIndex.INVENTORY_HELPERSELECTION,
        ViewIndex.PREFERENCES_GALLERY,
        //RuneIcon
        ViewIndex.RUNES_TAB_LIST,
        ViewIndex.RUNES_HELPERSELECTION,
        ViewIndex.RUNES_SELECTION_MULTI,
        ViewIndex.RUNES_SELECTION_SINGLE,
        ViewIndex.RUNES_SELL,
		//rune essence
        ViewIndex.RUNES_ESSENCE_TAB_LIST,
        ViewIndex.RUNES_ESSENCE_UPGRADE_SELECTION_MULTI_VIEW,
        ViewIndex.RUNES_ESSENCE_SELL,
        //Coop
        ViewIndex.COOPPLAY_LOBBY,
        ViewIndex.COOPPLAY_TEAM_SELECTION_SINGLE,
        ViewIndex.COOPPLAY_TEAM_SELECTION_MULTI,
        //Ingredients
        ViewIndex.INVENTORY_TAB_INGREDIENT_LIST,
        ViewIndex.INVENTORY_UPGRADE_SELECTION_MULTI_INGREDIENT_VIEW,
        ViewIndex.INVENTORY_UPGRADE_SELECTION_SINGLE_INGREDIENT_VIEW,
        ViewIndex.INVENTORY_SELL_INGREDIENT,
        ViewIndex.INVENTORY_UPGRADE_INGREDIENT
    };



    /// <summary>
    /// Selects which card value SetBotText and SetBotTextForMask render. Each handled value has its
    /// own colour. RARITY, SIZE and TOKEN_EXCHANGE add a second line.
    /// </summary>
    public enum BotTextType {
        LEVEL,
        HP,
        ATTACK,
        RECOVER,
        SELL_COIN,
        MERGE_EXP,
        EXTRACTABLE_SOUL,
        MONSTER_ID,
        SIZE,
        RARITY,
        TOKEN_EXCHANGE,
        STAGE_PURCHASE,
        SKILL_LV
    }

    /// <summary>
    /// Selects SetMidText's content: the cooldown of the card's first normal skill, or one of two
    /// red requirement labels.
    /// </summary>
    public enum MidTextType {
        CD,
        REQUIREMENT_FAIL_LEVEL,
        REQUIREMENT_FAIL_SKILLLEVEL
    }

    /// <summary>
    /// Sets the bot text of the CardIcon using the component of Text.
    /// Assuming the card's level is using too much space, we'll be using the background position of the CardIcon.
    /// </summary>
    /// <param name="text">string for the level message</param>
    public void SetBotText (string text, TextAnchor anchor = TextAnchor.MiddleCenter) {
        // Plain-text path. It resets bold and sets the anchor and text, but does not activate the
        // text object or stop a running TextToggle. Init's callers rely on the Stop done at the
        // top of Init.
        addOn.BotText_TC.textmesh.fontStyle = FontStyle.Normal;
        addOn.BotText_TC.textmesh.anchor = anchor;
        addOn.BotText_TC.Text = text;
    }

    /// <summary>
    /// Requires _card, so the card or ingredient setup must have run. isAllMax is read from it
    /// before the switch.
    /// </summary>
    public void SetBotText( BotTextType type, TextAnchor anchor = TextAnchor.MiddleCenter ) {
        string result = string.Empty;
        addOn.BotText_TC.textmesh.anchor = anchor;

        bool isAllMax = _card.isAllMax();

        // Bold is used only for the LEVEL text of an all-max card; every other case is normal
        // weight.
        if ( isAllMax && type == BotTextType.LEVEL ) {
            addOn.BotText_TC.textmesh.fontStyle = FontStyle.Bold;
        }
        else {
            addOn.BotText_TC.textmesh.fontStyle = FontStyle.Normal;
        }

        string line2 = string.Empty;
        switch ( type ) {
            case BotTextType.LEVEL:
                result = _LevelString();
                break;
            case BotTextType.HP:
                result = Common.ColorText( _card.HP.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) );
                break;
            case BotTextType.ATTACK:
                result = Common.ColorText( _card.attack.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) );
                break;
            case BotTextType.RECOVER:
                result = Common.ColorText( _card.recover.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) );
                break;
            case BotTextType.SELL_COIN:
                result = Common.ColorText( _card.sellCoin.ToString() , new Color( 1f , 1f , 0.321f , 1f ) );
                break;
            case BotTextType.MERGE_EXP:
                result = Common.ColorText( _card.mergeExp.ToString() , new Color( 0.275f , 1f , 1f , 1f ) );
                break;
			case BotTextType.SKILL_LV:
				result = Common.ColorText( _card.skillLevel.ToString(), new Color( 0.275f, 1f, 1f, 1f ) );
				break;
            case BotTextType.EXTRACTABLE_SOUL:
                result = Common.ColorText( _card.extractableSoul.ToString() , new Color( 0.275f , 1f , 1f , 1f ) );
                break;
            case BotTextType.RARITY:
                result = Common.ColorText( _card.star.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) );
                line2 = _LevelString();
                break;
            case BotTextType.SIZE:
                result = Common.ColorText( _card.size.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) );
                line2 = _LevelString();
                break;
            case BotTextType.TOKEN_EXCHANGE:
                // Remaining exchanges equal the event's monsterLimit minus what the user has
                // already exchanged for this monster id, or the full limit when nothing has been
                // exchanged. For example, a limit of 5 with 2 exchanged gives 3.
                result = _card.monsterIdName.ToString();
                int exchangeRemain = 0;
                if(Game.runtimeData.user.tokenExchangedInfo.ContainsKey(_card.monsterId)) {
                    exchangeRemain = Game.runtimeData.tokenExchangeMonsterEventInfo.monsterLimit - Game.runtimeData.user.tokenExchangedInfo[_card.monsterId];
                }
                else {
                    exchangeRemain = Game.runtimeData.tokenExchangeMonsterEventInfo.monsterLimit;
                }
                Debug.Log($"exchangeRemain = Game.runtimeData.tokenExchangeMonsterEventInfo.monsterLimit = {exchangeRemain} monster id {_card.monsterId}");
                line2 = Locale.t( "LABEL_1458", new object[] { "@num1", exchangeRemain } );
                break;
        }

        SetRefineIcon( _card );
        addOn.BotText_TC.gameObject.SetActive( true );
        // A positive bonus, except on the coin and exp values, alternates the value with a white
        // italic +bonus and drops line2. Without a bonus, a single line is set directly, and a
        // second line alternates with the value. For example, RARITY with bonus 0 alternates stars
        // and level, while bonus 3 alternates stars and +3.
        if ( _card.bonus > 0 && type!=BotTextType.SELL_COIN && type!=BotTextType.MERGE_EXP) {
            PresetAnimation.TextToggle.Start( addOn.BotText_TC , result , Common.ColorText( "+<i>" + _card.bonus + "</i>" , 255 , 255 , 255 , 255 ) );
        }
        else if ( string.IsNullOrEmpty( line2 ) ) {
			addOn.BotText_TC.Text = result;
        }
        else {
			PresetAnimation.TextToggle.Start( addOn.BotText_TC , result , line2 );
        }
    }

	/// <summary>
    /// Sets the bot text of the CardIcon using the component of TextForMask.
    /// Assuming the card's level is using too much space, we'll be using the background position of the CardIcon.
    /// </summary>
    /// <param name="text">string for the level message</param>
    public void SetBotTextForMask(string text, TextAnchor anchor = TextAnchor.MiddleCenter) {
        // Writes plain text with normal weight into the mask text when it exists, leaving its
        // active state unchanged.
        addOn.BotText_TC.textmesh.anchor = anchor;
        if ( addOn.BotTextForMask_TC != null ) {
            addOn.BotTextForMask_TC.textmesh.fontStyle = FontStyle.Normal;
            addOn.BotTextForMask_TC.Text = text;
        }
    }

	/// <summary>
    /// Sets the bot text of the CardIcon using the component of TextForMask.
    /// Assuming the card's level is using too much space, we'll be using the background position of the CardIcon.
    /// </summary>
    /// <param name="texts">strings for the level message</param>
    public void SetBotTextForMask(string[] texts, FontStyle fontStyle=FontStyle.Normal, TextAnchor anchor = TextAnchor.MiddleCenter) {
        // An empty array leaves the mask text untouched. Otherwise the mask text is activated and
        // the strings are passed to Common.SetNormalText with the chosen style.
        addOn.BotText_TC.textmesh.anchor = anchor;
        if ( addOn.BotTextForMask_TC != null && texts.Length>0) {
            addOn.BotTextForMask_TC.gameObject.SetActive( true );
            addOn.BotTextForMask_TC.textmesh.fontStyle = fontStyle;
            Common.SetNormalText( addOn.BotTextForMask_TC, texts );
        }
    }

    /// <summary>
    /// Collects lines in a list instead of alternating them: the value, then the level for RARITY
    /// and SIZE, then +bonus when positive. All are passed together to Common.SetNormalText. For
    /// example, SIZE with bonus 2 gives three strings. When the mask text is missing, only the
    /// anchor is set.
    /// </summary>
    public void SetBotTextForMask( BotTextType type, TextAnchor anchor = TextAnchor.MiddleCenter ) {
        addOn.BotText_TC.textmesh.anchor = anchor;
        if ( addOn.BotTextForMask_TC != null ) {
            string result = string.Empty;
            List<string> results = new List<string>();

            bool isAllMax = _card.isAllMax();

            if ( isAllMax && type == BotTextType.LEVEL ) {
                addOn.BotTextForMask_TC.textmesh.fontStyle = FontStyle.Bold;
            }
            else {
                addOn.BotTextForMask_TC.textmesh.fontStyle = FontStyle.Normal;
            }

            string line2 = string.Empty;
            switch ( type ) {
                case BotTextType.LEVEL:
                    results.Add( _LevelString() );
                    break;
                case BotTextType.HP:
                    results.Add( Common.ColorText( _card.HP.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) ) );
                    break;
                case BotTextType.ATTACK:
                    results.Add( Common.ColorText( _card.attack.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) ) );
                    break;
                case BotTextType.RECOVER:
                    results.Add( Common.ColorText( _card.recover.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) ) );
                    break;
                case BotTextType.SELL_COIN:
                    results.Add( Common.ColorText( _card.sellCoin.ToString() , new Color( 1f , 1f , 0.321f , 1f ) ) );
                    break;
                case BotTextType.MERGE_EXP:
                    results.Add( Common.ColorText( _card.mergeExp.ToString() , new Color( 0.275f , 1f , 1f , 1f ) ) );
                    break;
                case BotTextType.EXTRACTABLE_SOUL:
                    results.Add( Common.ColorText( _card.extractableSoul.ToString() , new Color( 0.275f , 1f , 1f , 1f ) ) );
                    break;
                case BotTextType.RARITY:
                    results.Add( Common.ColorText( _card.star.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) ) );
                    results.Add( _LevelString() );
                    break;
                case BotTextType.SIZE:
                    results.Add( Common.ColorText( _card.size.ToString() , new Color( 0.275f , 1f , 0.275f , 1f ) ) );
                    results.Add( _LevelString() );
                    break;
            }

            if ( _card.bonus > 0 && type != BotTextType.SELL_COIN && type != BotTextType.MERGE_EXP) {
                results.Add( Common.ColorText( "+<i>" + _card.bonus + "</i>" , 255 , 255 , 255 , 255 ) );
            }

            SetRefineIcon( _card );
            addOn.BotTextForMask_TC.gameObject.SetActive( true );
            if ( results.Count > 0 ) {
                Common.SetNormalText( addOn.BotTextForMask_TC , results.ToArray() );
            }
        }
    }

    /// <summary>
    /// Used by minimonster view and SetBotText to set up the level of the card
    /// 
    /// </summary>
    /// <returns>The level string.</returns>
    private string _LevelString() {
        // All-max cards get a gold label. Otherwise the text is "Lv." plus levelString, with the
        // blue channel at 0.321 once level reaches maxLevel and 1 below it. A leading space is
        // added when a refine level is present, giving " Lv.12".
        string result = string.Empty;

        bool isAllMax = _card.isAllMax();
        string refinePrefix = "Lv.";
        if(_card.isRefineAvailable && _card.refineLevel > 0) {
            refinePrefix = " " + refinePrefix;
        }
        if ( isAllMax ) {
            result = Common.ColorText( " " + Locale.t( "LABEL_614" ) , new Color( 1f ,0.8f , 0f , 1f  ) );
        }
        else {
            result = Common.ColorText( refinePrefix + _card.levelString , new Color( 1f , 1f , ( _card.level >= _card.maxLevel ) ? 0.321f : 1f , 1f ) );
        }
        
        return result;
    }

    /// <summary>
    /// Unlike SetBotText, this turns on the text background renderer and, when a card is set, adds
    /// the refine and story icons before writing the text.
    /// </summary>
    public void SetStoryBotText( string text, TextAnchor anchor = TextAnchor.MiddleCenter ) {
        addOn.BotText_TC.textmesh.anchor = anchor;
        addOn.BotText_TC.textmesh.fontStyle = FontStyle.Normal;
        addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = true;

        if ( _card != null ) {
			SetRefineIcon( _card );
			SetStorySystemIcon( _card );
        }

        addOn.BotText_TC.gameObject.SetActive( true );
        addOn.BotText_TC.Text = text;
    }

    /// <summary>
    /// Mask-text version of SetStoryBotText. Nothing happens when the mask text is missing,
    /// including the background and icon updates.
    /// </summary>
    public void SetStoryBotTextForMask( string text, TextAnchor anchor = TextAnchor.MiddleCenter ) {
        if ( addOn.BotTextForMask_TC != null ) {
            addOn.BotTextForMask_TC.textmesh.anchor = anchor;
            addOn.BotTextForMask_TC.textmesh.fontStyle = FontStyle.Normal;
            addOn.textBackground_Sprite.GetComponent<Renderer>().enabled = true;
            
            if ( _card != null ) {
                SetRefineIcon( _card );
                SetStorySystemIcon( _card );
            }

            addOn.BotTextForMask_TC.gameObject.SetActive( true );
            addOn.BotTextForMask_TC.Text = text;
        }
    }
	
	/// <summary>
	/// A story-enabled card without refine shows the book icon. A refined card keeps the book
	/// hidden and moves the refine sprite to (90, -10, -30), overriding the (0, -96, -30) from
	/// SetRefineIcon. The story callers call SetRefineIcon first, so this position is the one that
	/// stays.
	/// </summary>
	public void SetStorySystemIcon( Card card ) {
        if ( card.isStoryAvailable ) {
            if ( card.refineLevel < 1 ) {
                addOn.storyBook_Sprite.gameObject.SetActive( true );
            }
            else {
                addOn.refineLevel_Sprite.gameObject.transform.localPosition = new Vector3( 90 , -10 , -30 );
            }
        }
    }

    /// <summary>
    /// RefineSystem.levelIconController sets up the refine sprite from the card. Refined cards then
    /// have it placed at (0, -96, -30). It reads _dci.collectionData, so Init must have run.
    /// </summary>
    public void SetRefineIcon( Card card ) {
        RefineSystem.levelIconController( card , _dci.collectionData , addOn.refineLevel_Sprite , true );
        if ( card.isRefineAvailable && card.refineLevel > 0 ) {
            addOn.refineLevel_Sprite.transform.localPosition = new Vector3( 0 , -96 , -30 );
        }
    }

    /// <summary>
    /// CD reads the cooldown of the card's first normal skill, so it needs _card. The result
    /// replaces the label Reset put in, and the text object is activated.
    /// </summary>
    public void SetMidText( MidTextType type ) {
        string result = string.Empty;
        switch(type) {
            case MidTextType.CD:
                result = Common.ColorText( "CD: " + _card.normalSkillWithIndex( 0 ).cooldown , new Color( 1f , 1f , 0f , 1f ) );
                break;
			case MidTextType.REQUIREMENT_FAIL_LEVEL:
				result = Common.ColorText( Locale.t("LABEL_1707"), new Color( 1f , 0f , 0f , 1f ) );
				break;
			case MidTextType.REQUIREMENT_FAIL_SKILLLEVEL:
				result = Common.ColorText( Locale.t("LABEL_1708"), new Color( 1f , 0f , 0f , 1f ) );
				break;
        }

        addOn.midText_TC.gameObject.SetActive( true );
        addOn.midText_TC.Text = result;
    }

    /// <summary>
    /// Set the color of the Sprites
    /// </summary>
    public void SetColor(Color in_color)
    {
        // Needs a card icon to exist, since it tints that icon's frame sprite and base sprite view
        // directly.
        _cardIcon.frame_Sprite.color = in_color;
        _cardIcon.cardIconSpriteView.BaseColor = in_color;
    }

	/// <summary>
	/// Sets the same skill visual effect.
	/// </summary>
	public void SetSameSkillVisualEffect() {
		// Card with skill available at HP < 50% gets a red border, using same skill effect
        if ( _lessHPCanUseEffect == null ) {
            // Instantiates the LessHpCanUse prefab from Resources once and reuses it afterwards.
            // When the instance has no LessHpCanUseControl the field stays null, the error below
            // is logged, and the next call tries again.
            _lessHPCanUseEffect = (Instantiate( Resources.Load( "LessHpCanUse" ) ) as GameObject).GetComponent<LessHpCanUseControl>();
        }
        else {
            _lessHPCanUseEffect.gameObject.SetActive( true );
        }
        if ( _lessHPCanUseEffect != null ) {
            // Parented under cardIsSameSkillEffect_T and reset to a local offset of z -1 at unit
            // scale, so the effect follows the cell.
            _lessHPCanUseEffect.gameObject.transform.parent = addOn.cardIsSameSkillEffect_T;
            _lessHPCanUseEffect.gameObject.transform.localPosition = new Vector3( 0f , 0f , -1f );
            _lessHPCanUseEffect.gameObject.transform.localScale = Vector3.one;
        }
        else {
            Watchdog.LogError( "GridViewDataCardIcon: Cannot load LessHpCanUse prefab." );
        }
    }

	/// <summary>
	/// Only deactivates the effect, so SetSameSkillVisualEffect can show the same instance again.
	/// </summary>
	public void RemoveSameSkillVisualEffect() {
		if( _lessHPCanUseEffect != null ) {
			_lessHPCanUseEffect.gameObject.SetActive( false );
		}
	}

    /// <summary>
    /// Any running chain tween is stopped first so repeated calls never stack pulses. With a bonus,
    /// chain_on is shown without a tween. Otherwise chain_off pulses its alpha between 0 and 1
    /// every 1.5 s in a ping-pong loop with easeOutQuart. Hiding also stops the tween.
    /// </summary>
    public void SetChainEffect(bool display = true, bool hasBonus = false) {
        if( display == true ) {
            addOn.chain.gameObject.SetActive( display );
            iTween.Stop( addOn.chain.gameObject );
            if( hasBonus) {
				addOn.chain.spriteId = addOn.chain.GetSpriteIdByName("chain_on");
			}
			else {
				addOn.chain.spriteId = addOn.chain.GetSpriteIdByName("chain_off");
				iTween.ValueTo( addOn.chain.gameObject , iTween.Hash( "from" , 0.0f , "to" , 1.0f , "time" , 1.5f , "loopType" , "pingPong" , "easeType" , "easeOutQuart" , "onupdate" , ( System.Action<object> ) ( ( v ) => {
					addOn.chain.color = new Color( 1f , 1f , 1f , (float)v );
				} ) ) );
			}
		}
		else {
			addOn.chain.gameObject.SetActive( display );
            iTween.Stop( addOn.chain.gameObject );
        }
    }

    /// <summary>
    /// Needs active, a card, and a buff record for that card's monster and type. ATTACK shows
    /// battlePointBuff as a percentage. Other types show defenseBuff only when rankGroup is above
    /// 5, so the default -1 never does, and the sprite otherwise keeps its previous state.
    /// </summary>
    public void SetArenaBuffEffect( bool active, ArenaManager.ArenaBuffType buffType, int rankGroup = -1 ) {
        if( active && _card!= null &&  ArenaManager.GetInstance().GetArenaMonsterBuff(_card.monsterId, buffType)!= null) {
            ArenaManager.ArenaMonsterBuff buff = ArenaManager.GetInstance().GetArenaMonsterBuff( _card.monsterId, buffType );
            if( buffType == ArenaManager.ArenaBuffType.ATTACK ) {
                addOn.arenaBuff_Sprite.spriteId = addOn.chain.GetSpriteIdByName( "ArenaBuff" );
                addOn.arenaBuff_Sprite.gameObject.SetActive( true );
                addOn.arenaBuff_TC.Text = buff.battlePointBuff.ToString()+"%";
            }
            else if(rankGroup > 5){
                addOn.arenaBuff_Sprite.spriteId = addOn.chain.GetSpriteIdByName( "defenseBuff" );
                addOn.arenaBuff_Sprite.gameObject.SetActive( true );
                addOn.arenaBuff_TC.Text = buff.defenseBuff.ToString() + "%";
            }
            addOn.arenaBuff_TC.Commit();
        }
        else {
            addOn.arenaBuff_Sprite.gameObject.SetActive( false );
        }
    }
}
