/*
 * Ties a set of skill outcomes to a craft button in the floor-attribute minigame. _Activate
 * resolves the caster and registers the skill with MiniGame_FloorAttribute.instance, either at
 * once or, if that instance does not exist yet, when afterMiniGameFloorAttributeInitEvent fires.
 * It also subscribes to the craft-press and round-end events. A craft press runs the outcomes for
 * the caster, shows the caster effect and saves the game. At the end of a whole round in which the
 * player moved, the outcomes are deactivated and the effect is hidden again. DeActivate
 * unsubscribes all three events and destroys the spawned effect and icon.
 */
using System;
using UnityEngine;

public class DragonCraftBtnAS_PS : PartySkill
{
    public SkillOutcome[] _skillOutcome;
    public float _needCraftPoint;
    public int _id;

    private PlayerMonsterInstance _caster;
    private GameObject _addonIcon;
    private GameObject _iconPrefab;
    private CasterEffect _casterEffect;
    private GameObject _casterEffectPrefab;
    private GameObject _casterEffectGO;

    private int _skillInfoID;

    private PlayerMonsterGetType _type;
    private int[] _args;

    /// <summary>
    /// A skillInfoID of -1 is replaced by 1020 + id, so id 3 gives 1023. The icon prefab is loaded
    /// only for a non-empty iconPath. The default CasterEffect has a null path, so no effect is
    /// created.
    /// </summary>
    public DragonCraftBtnAS_PS(SkillOutcome[] skillOutcome, float needCraftPoint, int id, PlayerMonsterGetType type = PlayerMonsterGetType.NONE, int[] args = null, string iconPath = "", CasterEffect casterEffect = new CasterEffect(), int skillInfoID = -1)
    {
        this._skillOutcome = skillOutcome;
        this._needCraftPoint = needCraftPoint;
        this._id = id;
        this._type = type;
        this._args = args;
        this._casterEffect = casterEffect;
        this._skillInfoID = skillInfoID;
        if (this._skillInfoID == -1)
            this._skillInfoID = 1020 + id;

        if (iconPath != string.Empty)
        {
            this._iconPrefab = Resources.Load(iconPath) as GameObject;
        }
    }

    /// <summary>
    /// This is handed to SetSkillNeedCraft as the usability check. It returns true as soon as any
    /// outcome reports it can be used, and false for an empty array.
    /// </summary>
    private bool CheckCanUse()
    {
        for (int i = 0; i < _skillOutcome.Length; i++)
        {
            if (_skillOutcome[i].CheckCanUse()) return true;
        }

        return false;
    }

    protected override void _Activate()
    {
        // With type NONE, _caster stays null and is passed as null to SetSkillNeedCraft and to
        // every outcome.
        if (_type != PlayerMonsterGetType.NONE)
            this._caster = this.SkillInstance.GetPlayerMonstersByType(this._type, this._args)[0];

        this.SkillInstance.afterMiniGameFloorAttributeInitEvent += this.AfterMiniGameFloorAttributeInitFunc;
        this.SkillInstance.afterPressCraftEvent += this.ActualActivate;
        this.SkillInstance.endWholeRoundEvent += this.EndWholeRoundFunc;

        // If the minigame already exists, the skill registers now and drops the init handler so
        // that it is not registered a second time later.
        if (MiniGame_FloorAttribute.instance != null)
        {
            if (this._iconPrefab)
            {
                this._addonIcon = UnityEngine.Object.Instantiate(this._iconPrefab);
            }

            MiniGame_FloorAttribute.instance.SetSkillNeedCraft(this._needCraftPoint, this._skillInfoID, CheckCanUse, this._addonIcon, this._caster);
            this.SkillInstance.afterMiniGameFloorAttributeInitEvent -= this.AfterMiniGameFloorAttributeInitFunc;
        }

        // set caster Effect
        if (!string.IsNullOrEmpty(this._casterEffect.casterEffectPath))
        {
            // The effect is parented to the caster's card icon and starts hidden, either with its
            // particles stopped or with the object inactive, until the first craft press.
            _casterEffectPrefab = Resources.Load(this._casterEffect.casterEffectPath) as GameObject;
            if (this._casterEffectPrefab)
            {
                this._casterEffectGO = GameObject.Instantiate(this._casterEffectPrefab);
                _casterEffectGO.transform.parent = _caster.cardIcon.gameObject.transform;
                _casterEffectGO.transform.localPosition = this._casterEffect.offset;

                if (this._casterEffect.useParticle)
                {
                    var ps = this._casterEffectGO.GetComponentsInChildren<ParticleSystem>();
                    foreach (var p in ps)
                        p.Stop();
                }
                else
                    _casterEffectGO.SetActive(false);
            }

        }
    }

    /// <summary>
    /// This covers the case where the minigame is initialised after the skill activated. The
    /// handler stays subscribed until DeActivate.
    /// </summary>
    private void AfterMiniGameFloorAttributeInitFunc()
    {
        if (MiniGame_FloorAttribute.instance != null)
        {
            if (this._iconPrefab)
            {
                this._addonIcon = UnityEngine.Object.Instantiate(this._iconPrefab);
            } 

            MiniGame_FloorAttribute.instance.SetSkillNeedCraft(this._needCraftPoint, this._skillInfoID, CheckCanUse, this._addonIcon, this._caster);
        }
    }

    public override void DeActivate()
    {
        this.SkillInstance.afterMiniGameFloorAttributeInitEvent -= this.AfterMiniGameFloorAttributeInitFunc;
        this.SkillInstance.afterPressCraftEvent -= this.ActualActivate;
        this.SkillInstance.endWholeRoundEvent -= this.EndWholeRoundFunc;

        if (this._casterEffectGO)
        {
            UnityEngine.Object.Destroy(this._casterEffectGO);
        }

        if (this._addonIcon)
        {
            UnityEngine.Object.Destroy(this._addonIcon);
        }
    }

    private void ActualActivate()
    {
        // With no outcomes the effect is not shown, but the game is still saved below.
        if (this._skillOutcome != null && this._skillOutcome.Length > 0)
        {
            for (int i = 0; i < this._skillOutcome.Length; i++)
            {
                if (this._skillOutcome[i] != null) this._skillOutcome[i].Activate(null, this._caster);
            }

            if (this._casterEffectGO)
            {
                if (this._casterEffect.useParticle)
                {
                    var ps = this._casterEffectGO.GetComponentsInChildren<ParticleSystem>();
                    foreach (var p in ps)
                        p.Play();
                }
                else
                    _casterEffectGO.SetActive(true);
            }
        }

        // The game is saved after every craft press, whether or not any outcome ran.
        RestoreGameplay.SaveGame();
    }

    private void EndWholeRoundFunc()
    {
        // If the player has not moved this round, the outcomes and the effect stay active into the
        // next round.
        if (!Puzzle.protectedData.haveMoved)
            return;

        if (this._skillOutcome != null && this._skillOutcome.Length > 0)
        {
            for (int i = 0; i < this._skillOutcome.Length; i++)
            {
                if (this._skillOutcome[i] != null) this._skillOutcome[i].DeActivate();
            }

            if (this._casterEffectGO)
            {
                if (this._casterEffect.useParticle)
                {
                    var ps = this._casterEffectGO.GetComponentsInChildren<ParticleSystem>();
                    foreach (var p in ps)
                        p.Stop();
                }
                else
                    _casterEffectGO.SetActive(false);
            }
        }

    }

    /// <summary>
    /// casterEffectPath names a Resources prefab; a null or empty path means no effect. offset is
    /// the local position under the caster's card icon, and useParticle chooses between toggling
    /// particles and toggling the whole object.
    /// </summary>
    public struct CasterEffect
    {
        public string casterEffectPath;
        public bool useParticle;
        public Vector3 offset;

    }
}
