/*
 * Count-driven damage scaling for one enemy, like the plain variant, but a round is counted only
 * when Puzzle.protectedData.haveMoved is set at round end. Two optional tables indexed by the
 * count change its behaviour. _overrideAttackMultiplier replaces the doubling; an entry of 100 or
 * more turns the hit into the player's full max HP and sets ignoreReduceDamage to 2.
 * _overrideCDCount rewrites the enemy's ready-round countdown after each counted round. An
 * optional coroutine shakes the enemy's face from the start of gem movement while mReadyRound is
 * 1. It stops when non-test damage passes alterToPlayerDamage4Event, or at a round end after a
 * move. The count is saved, loaded and optionally reset on game over or retry, and drives a field
 * effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoreAttackTimeMoreDamageWithAttackCDReduction : NewEnemyAttribute{
	

	/// <summary>
	/// Rounds counted at round ends where haveMoved was set. It indexes every table and the effect
	/// strength.
	/// </summary>
	private int numTimeEnemyAttacked;
	private bool isAttackedThisRound;

	private readonly bool _willResetIfPlayerDied;
	private readonly bool _isWillMultiAttack;

	private OBDEZA.MFloatParam[] _hpPercentAttack;

	private IconIndex _iconIndex;

	/// <summary>
	/// Used only when no hpPercentAttack table is given. It is indexed by the count and clamped to
	/// its last entry, so it must be non-empty.
	/// </summary>
	private readonly float[] _overrideAttackMultiplier=null;
	/// <summary>
	/// Enemy countdown per count, clamped to the last entry. It must be non-empty, because Clamp
	/// with an upper bound of -1 yields index -1.
	/// </summary>
	private readonly int[] _overrideCDCount=null;

	private readonly bool _shake;

	/// <summary>
	/// Handle of the running shake coroutine, or null when none is tracked.
	/// </summary>
	private Coroutine _shakeCoroutine;

	private bool _ignoreReduceDamage;

	private FieldAnimation fieldAnimate;
	private GameObject fieldEffectGO;

	public MoreAttackTimeMoreDamageWithAttackCDReduction (bool willResetIfPlayerDied = false,
		bool isWillMultiAttack = true,
		float[] hpPercentAttack = null,
		IconIndex iconIndex = IconIndex.ICON018,
	
		bool ignoreReduceDamage = false,

		float[] overrideAttackMultiplier=null,
		int[] overrideCDCount=null,
		bool shake=true) {

		this._ignoreReduceDamage = ignoreReduceDamage;

		this._willResetIfPlayerDied = willResetIfPlayerDied;
		this._isWillMultiAttack = isWillMultiAttack;

		this._overrideAttackMultiplier=overrideAttackMultiplier;
		this._overrideCDCount=overrideCDCount;

		this._shake=shake;

		if (hpPercentAttack != null && hpPercentAttack.Length > 0) {
			this._hpPercentAttack = new OBDEZA.MFloatParam[hpPercentAttack.Length];
			for (int i = 0; i < this._hpPercentAttack.Length; i++) {
				this._hpPercentAttack[i] = new OBDEZA.MFloatParam ();
				this._hpPercentAttack [i].Value = hpPercentAttack [i];
			}
		}

		this._iconIndex = iconIndex;
	}
		
	/// <summary>
	/// Starts the shake only when the enemy's mReadyRound is 1 at the start of gem movement.
	/// </summary>
	private void StartMoveGemShakeFunc(){
		if(_shake&&_enemyInstance.mData.mReadyRound==1){
			_shakeCoroutine=CoroutineControl.instance.StartCoroutine(
			ShakeEnemyInstance());
		}
	}
	/// <summary>
	/// Loops until StopCoroutine is called, giving a 0.5 s shake with random x and y offsets
	/// between -0.4 and 0.4 every 0.5 s. A null enemy skips that pass.
	/// </summary>
	private IEnumerator ShakeEnemyInstance(){
		while (true) {
			
			if (_enemyInstance != null) {
				iTween.ShakePosition (_enemyInstance.monsterFaceT.gameObject, new Vector3 (RandLib.Range (-0.4f, 0.4f, 5),
					RandLib.Range (-0.4f, 0.4f, 5), 0), 0.5f);
			}

			yield return new WaitForSeconds (0.5f);
		}

	}

	/// <summary>
	/// Test evaluations, where isTesting is true, leave the shake running.
	/// </summary>
	private void AlterToPlayerDamage4Event(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting){
		if(!isTesting&&_shake&&_shakeCoroutine!=null){
			CoroutineControl.instance.StopCoroutine (_shakeCoroutine);
			_shakeCoroutine=null;
		}
	}

	/// <summary>
	/// A round end without a move keeps the shake running.
	/// </summary>
	private void EndWholeRoundShakeFunc(){
		if(Puzzle.protectedData.haveMoved&&_shake&&_shakeCoroutine!=null){
			CoroutineControl.instance.StopCoroutine (_shakeCoroutine);
			_shakeCoroutine=null;
		}
	}

	protected override void _Activate() {

		_enemyInstance.DisplayBossIcon (_iconIndex);

		// Func2 acts only without an hpPercentAttack table, and AlterToPlayerDamage0Func is added
		// only with one, so only one of them flags this enemy's damage.
		SkillInstance.alterToPlayerDamage0Event += AlterToPlayerDamage0Func2;

		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
		SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc;

		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		SkillInstance.startMoveGemEvent+=StartMoveGemShakeFunc;
		SkillInstance.alterToPlayerDamage4Event+=AlterToPlayerDamage4Event;
		// A second handler on the same event handles only the shake, separately from the counting.
		SkillInstance.endWholeRoundEvent += EndWholeRoundShakeFunc;

		if (this._willResetIfPlayerDied) {
			SkillInstance.gameOverEvent += RetrySuccessFunc;
			SkillInstance.retrySuccessEvent += RetrySuccessFunc;
		}

		if (this._hpPercentAttack != null) {
			SkillInstance.alterToPlayerDamage0Event += AlterToPlayerDamage0Func;
		}

		InitEffect();
	}

	/// <summary>
	/// Stops any running shake before removing the handlers, so the coroutine does not keep moving
	/// the enemy after deactivation.
	/// </summary>
	protected override void _DeActivate() {

		if(_shakeCoroutine!=null){
			CoroutineControl.instance.StopCoroutine (_shakeCoroutine);
		}

		SkillInstance.startMoveGemEvent-=StartMoveGemShakeFunc;
		SkillInstance.alterToPlayerDamage4Event-=AlterToPlayerDamage4Event;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundShakeFunc;

		SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc;
		SkillInstance.alterToPlayerDamage0Event -= AlterToPlayerDamage0Func2;
		SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;

		SkillInstance.retrySuccessEvent -= RetrySuccessFunc;
		SkillInstance.gameOverEvent -= RetrySuccessFunc;

		SkillInstance.alterToPlayerDamage0Event -= AlterToPlayerDamage0Func;

		DeActivateEffect ();
	}
	private void RetrySuccessFunc() {

		if(this._willResetIfPlayerDied){
			numTimeEnemyAttacked=0;

			SetFieldAnimateSpeedAndAlpha ();
		}
	}

	private void InitEffect(){

		fieldEffectGO = (GameObject)MonoBehaviour.Instantiate (Resources.Load ("LittleHPMoreAttackEffect"), 
			new Vector3 (_enemyInstance.effectPos.x, SkillEffect.enemyFootY, _enemyInstance.effectPos.z), 
			Quaternion.Euler (MingParticleBank.instance.EffectPos_T.eulerAngles));

		fieldAnimate = fieldEffectGO.GetComponentsInChildren<Transform> () [1].GetComponent<FieldAnimation> ();
		fieldAnimate.ChangeColor();

		fieldEffectGO.transform.Translate (0, 0, 1f);

		fieldEffectGO.transform.parent = RestoreGameplay.skillEffectDestoryWhenDeactivateT;

		SetFieldAnimateSpeedAndAlpha ();
	}

	private void DeActivateEffect(){

		if (this.fieldAnimate == null) {
			return;
		}

		this.fieldAnimate.mode = FieldAnimation.fieldMode.shrink;
		if (this.fieldAnimate.powerFiled_PS == null) {
			return;
		}
		this.fieldAnimate.powerFiled_PS.Stop ();
	}
	/// <summary>
	/// The whole body depends on haveMoved. Rounds without a move leave the count, the mark and the
	/// effect untouched and never deactivate the attribute.
	/// </summary>
	private void EndWholeRoundFunc() {

		if (Puzzle.protectedData.haveMoved) {
			if (this.isAttackedThisRound) {
				this.numTimeEnemyAttacked++;
				this.isAttackedThisRound = false;

				// For example, with [3,2,1] and the count just raised to 1, both the total and the
				// current ready round become 2. From count 2 upward they become 1. The round
				// display is refreshed afterwards.
				if (this._overrideCDCount != null) {
					int CD_Index = Mathf.Clamp (this.numTimeEnemyAttacked, 0, this._overrideCDCount.Length - 1);
					int enemyCD = this._overrideCDCount [CD_Index];

					this._enemyInstance.mData.mTotalReadyRound = enemyCD;
					this._enemyInstance.mData.mReadyRound = enemyCD;
					this._enemyInstance.UpdateRoundDisplay ();
				}
			}

			Labyrinth.CalculateDisplayKiller ();

			if (_enemyInstance.mData.mCurrentHP <= 0f) {
				this.DeActivate ();
			} else {

				this.SetFieldAnimateSpeedAndAlpha ();
			}
		}
	}

	private void SeparateEnemyAttackFunc(EnemyInstance enemyInstance,ref bool enemyStillPerformAttack, ref float additionalSeparateTimeAfterAttack,ref float overrideDamage, ref float additionalSeparateTimeBeforeAttack) {
		if (enemyInstance != this._enemyInstance||!enemyStillPerformAttack) {
			return;
		} 

		this.isAttackedThisRound = true;

		if (this._isWillMultiAttack) {

			if (this.numTimeEnemyAttacked>=5) {
				if(additionalSeparateTimeAfterAttack<0.2f){
					additionalSeparateTimeAfterAttack=0.2f;
				}

				CoroutineControl.instance.StartCoroutine(this.StartAdditionalEnemyAttack());
			}
		} 

	}

	private IEnumerator StartAdditionalEnemyAttack(){
		yield return new WaitForSeconds(0.2f);

		if(HaveBlockedThisType(EnemyAttributeType.multipleAttack)||_enemyInstance.isDead||_enemyInstance.waitingToDie||_enemyInstance.hided){

		}else{
			Labyrinth.instance.EnemyStartAttack(_enemyInstance);
		}
	}

	/// <summary>
	/// Sets ignoreReduceDamage to 2 for this enemy when the current multiplier entry is 100 or
	/// more, the same case that becomes a full-max-HP hit in AlterToPlayerDamageFunc.
	/// </summary>
	private void AlterToPlayerDamage0Func2(ref float damage,EnemyInstance enemyInstance, int element,bool directAttack,
		ref int ignoreReduceDamage,ref bool ignoreIncreaseDamage,
		ref bool ignoreSideEffect,
		bool isTesting) {

		if (enemyInstance == this._enemyInstance && _hpPercentAttack == null && _overrideAttackMultiplier != null) {

			int CD_Index = Mathf.Clamp (this.numTimeEnemyAttacked, 0, this._overrideAttackMultiplier.Length - 1);


			float overrideEnemyDamage = this._overrideAttackMultiplier [CD_Index];
			if (overrideEnemyDamage >= 100f) {
				ignoreReduceDamage = 2;
			}
		} 
	}
	private void AlterToPlayerDamageFunc(ref float damage,EnemyInstance enemyInstance, int element,bool directAttack,
		int ignoreReduceDamage,bool ignoreIncreaseDamage,
		bool ignoreSideEffect,
		bool isTesting) {

		if (enemyInstance == this._enemyInstance) {
			
			if (this._hpPercentAttack == null) {
				// For example, with [1,2,4,100] and count 2, damage is multiplied by 4. From count
				// 3 on, the entry is 100, and the result is replaced by floor(-maxHP) with no
				// extra point subtracted.
				if (_overrideAttackMultiplier != null) {
					int CD_Index = Mathf.Clamp (this.numTimeEnemyAttacked, 0, this._overrideAttackMultiplier.Length - 1);


					float overrideEnemyDamage = this._overrideAttackMultiplier [CD_Index];
					damage = damage * overrideEnemyDamage;

					if (overrideEnemyDamage >= 100f) {
						damage = Mathf.Floor (-PlayerData.instance.mMaxHP * 1f);
					}
				} else {
					// Without either table the damage doubles per count, capped at 32x.
					damage = damage * (Mathf.Pow (2, (float)numTimeEnemyAttacked) > 32 ? 32 : Mathf.Pow (2, (float)numTimeEnemyAttacked));

				}
			} else {
				// Table mode: the damage is replaced by a share of max HP, with the last entry
				// reused past the end. A value of 1 or more subtracts one more point.
				float hpPercentValue;

				if (this.numTimeEnemyAttacked >= this._hpPercentAttack.Length) {
					hpPercentValue = _hpPercentAttack [this._hpPercentAttack.Length - 1].Value;
				} else {
					hpPercentValue = _hpPercentAttack [this.numTimeEnemyAttacked].Value;
				}

				damage = Mathf.Floor(- PlayerData.instance.mMaxHP * hpPercentValue);

				if (hpPercentValue >= 1f) {
					damage = damage - 1f;
				}
			}
		}

	
	}
	private void AlterToPlayerDamage0Func(ref float damage,EnemyInstance enemyInstance, int element,bool directAttack,
		ref int ignoreReduceDamage,ref bool ignoreIncreaseDamage,
		ref bool ignoreSideEffect,
		bool isTesting) {

		// This check comes before the enemy match, so the flag is set for any enemy's damage while
		// the handler is subscribed.
		if (_ignoreReduceDamage) {
			ignoreReduceDamage = 2;
		}

		if (enemyInstance == this._enemyInstance) {
			if (_hpPercentAttack != null) {
				ignoreIncreaseDamage = true;
			}
		}
	}


	/// <summary>
	/// Writes two ints, a 1 followed by the count. Load reads the count from index 0 of its array.
	/// </summary>
	public override void Save(int[] saveArray, ref int saveArrayCounter) {
		saveArray [saveArrayCounter++] = 1;
		saveArray [saveArrayCounter++] = this.numTimeEnemyAttacked;
	}
	public override void Load(int[] saveArray) {

		if (saveArray == null) {
			return;
		}

		this.numTimeEnemyAttacked = saveArray [0];
		SetFieldAnimateSpeedAndAlpha ();

		// Restores only the total ready rounds for the loaded count. The current countdown and the
		// round display are not changed here.
		if (this._overrideCDCount != null) {
			int CD_Index = Mathf.Clamp (this.numTimeEnemyAttacked, 0, this._overrideCDCount.Length - 1);
			int enemyCD = this._overrideCDCount [CD_Index];

			this._enemyInstance.mData.mTotalReadyRound = enemyCD;
		}
	}

	private void SetFieldAnimateSpeedAndAlpha(){

		float percent;

		// Percent is (count+1)/length with a table, otherwise count/5. Both are capped at 1, and
		// the effect values are then set from that percent.
		if (_hpPercentAttack != null && _hpPercentAttack.Length > 0) {
			percent = (float)(this.numTimeEnemyAttacked + 1) / (float)_hpPercentAttack.Length;

		} else {
			percent = (float)this.numTimeEnemyAttacked / 5f;
		}

		if (percent > 1f) {
			percent = 1f;
		}

		fieldAnimate.SetSpeedAndAlpha (speed + 0.85f * percent, alphaPercent + 0.5078125f * percent, rate + 3.3f * percent, life - 1f * percent,size+3.5f*percent);
	}

	/// <summary>
	/// Base effect values used at percent 0.
	/// </summary>
	private float rate = 1.2f;
	private float speed = 0.15f;

	private float alphaPercent = 0.3515625f;

	private float life = 2f;

	private float size = 20f;
}
