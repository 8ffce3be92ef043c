/*
 * An enemy attribute that makes this enemy's hits on the player grow with the number of rounds in
 * which it has attacked. SeparateEnemyAttackFunc marks the current round as an attacking one and,
 * with multi-attack on and a count of at least 5, queues an extra attack 0.2 s later.
 * EndWholeRoundFunc turns that mark into one more on numTimeEnemyAttacked. AlterToPlayerDamageFunc
 * reads the count to double the damage per counted round up to 32x, or, when an hpPercentAttack
 * table is given, replaces the damage with a share of the player's max HP. The count is saved as
 * an int, can be reset on game over or retry, and sets the strength of a field effect spawned on
 * activation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoreAttackTimeMoreDamage : NewEnemyAttribute{
	

	/// <summary>
	/// Rounds in which this enemy attacked. It indexes the damage scaling and the effect strength,
	/// and changes only by the end-of-round increment, the reset handler or Load.
	/// </summary>
	private int numTimeEnemyAttacked;
	/// <summary>
	/// Set on each of this enemy's attacks and cleared at round end, so several attacks in one
	/// round add only one to the count.
	/// </summary>
	private bool isAttackedThisRound;

	private readonly bool _willResetIfPlayerDied;
	private readonly bool _isWillMultiAttack;

	/// <summary>
	/// Stays null when the constructor gets null or an empty array, which selects the doubling mode
	/// in AlterToPlayerDamageFunc.
	/// </summary>
	private OBDEZA.MFloatParam[] _hpPercentAttack;

	private IconIndex _iconIndex;

	private bool _ignoreReduceDamage;

	/// <summary>
	/// When false, a successful parry clears this round's attack mark, so that round is not
	/// counted.
	/// </summary>
	private bool _isNextDamageWhenParry;

	public MoreAttackTimeMoreDamage (bool willResetIfPlayerDied = false,
		bool isWillMultiAttack = true,
		float[] hpPercentAttack = null,
		IconIndex iconIndex = IconIndex.ICON018,

		bool ignoreReduceDamage = false,

		bool isNextDamageWhenParry = true) {

		this._ignoreReduceDamage = ignoreReduceDamage;

		this._willResetIfPlayerDied = willResetIfPlayerDied;
		this._isWillMultiAttack = isWillMultiAttack;

		if (hpPercentAttack != null && hpPercentAttack.Length > 0) {
			this._hpPercentAttack = new OBDEZA.MFloatParam[hpPercentAttack.Length];
			for (int i = 0; i < this._hpPercentAttack.Length; i++) {
				this._hpPercentAttack[i] = new OBDEZA.MFloatParam ();
				this._hpPercentAttack [i].Value = hpPercentAttack [i];
			}
		}

		this._iconIndex = iconIndex;

		_isNextDamageWhenParry = isNextDamageWhenParry;
	}

	protected override void _Activate() {

		_enemyInstance.DisplayBossIcon (_iconIndex);

		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
		SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc;

		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;

		SkillInstance.parryEvent += ParryFunc;

		if (this._willResetIfPlayerDied) {
			SkillInstance.gameOverEvent += RetrySuccessFunc;
			SkillInstance.retrySuccessEvent += RetrySuccessFunc;
		}

		// _ignoreReduceDamage is applied only inside AlterToPlayerDamage0Func, so it takes effect
		// only in table mode.
		if (this._hpPercentAttack != null) {
			SkillInstance.alterToPlayerDamage0Event += AlterToPlayerDamage0Func;
		}

		InitEffect();
	}

	/// <summary>
	/// Every handler is removed, including ones never added; removing a delegate that is not
	/// subscribed leaves a C# event unchanged.
	/// </summary>
	protected override void _DeActivate() {

		SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc;
		SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;

		SkillInstance.retrySuccessEvent -= RetrySuccessFunc;
		SkillInstance.gameOverEvent -= RetrySuccessFunc;

		SkillInstance.alterToPlayerDamage0Event -= AlterToPlayerDamage0Func;

		SkillInstance.parryEvent -= ParryFunc;

		DeActivateEffect ();
	}

	private void ParryFunc(bool parry){
		if (!_isNextDamageWhenParry && parry) {
			isAttackedThisRound = false;
		}
	}

	private void RetrySuccessFunc() {

		if(this._willResetIfPlayerDied){
			numTimeEnemyAttacked=0;

			SetFieldAnimateSpeedAndAlpha ();
		}
	}

	private FieldAnimation fieldAnimate;
	private GameObject fieldEffectGO;

	private void InitEffect(){

		fieldEffectGO = (GameObject)MonoBehaviour.Instantiate (Resources.Load ("LittleHPMoreAttackEffect"), 
			new Vector3 (_enemyInstance.effectPos.x, SkillEffect.enemyFootY, _enemyInstance.effectPos.z), 
			Quaternion.Euler (MingParticleBank.instance.EffectPos_T.eulerAngles));

		// GetComponentsInChildren includes the root at index 0, so [1] is the first descendant;
		// the prefab needs at least one child carrying a FieldAnimation.
		fieldAnimate = fieldEffectGO.GetComponentsInChildren<Transform> () [1].GetComponent<FieldAnimation> ();
		fieldAnimate.ChangeColor();

		fieldEffectGO.transform.Translate (0, 0, 1f);

		fieldEffectGO.transform.parent = RestoreGameplay.skillEffectDestoryWhenDeactivateT;

		SetFieldAnimateSpeedAndAlpha ();
	}

	/// <summary>
	/// Returns early if InitEffect never ran; the particle system is stopped only when one is
	/// assigned.
	/// </summary>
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
	/// Counts the round before CalculateDisplayKiller runs. A dead enemy is then deactivated
	/// instead of having its effect refreshed.
	/// </summary>
	private void EndWholeRoundFunc() {

		if (this.isAttackedThisRound) {
			this.numTimeEnemyAttacked++;
			this.isAttackedThisRound = false;
		} 

		Labyrinth.CalculateDisplayKiller ();

		if (_enemyInstance.mData.mCurrentHP <= 0f) {
			this.DeActivate ();
		} else {

			this.SetFieldAnimateSpeedAndAlpha ();
		}
	}

	/// <summary>
	/// Only this enemy's attacks that still go ahead are handled. With multi-attack, the extra
	/// attack starts once five rounds have been counted, so from the sixth attacking round on. The
	/// gap after the attack is raised to at least 0.2 s, matching the coroutine's wait.
	/// </summary>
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

				CoroutineControl.instance.StartCoroutine(StartAdditionalEnemyAttack());
			}
		} 

	}

	private IEnumerator StartAdditionalEnemyAttack(){
		yield return new WaitForSeconds(0.2f);

		// State is checked again after the delay because the enemy may have died, been hidden or
		// had multiple attacks blocked in the meantime.
		if(HaveBlockedThisType(EnemyAttributeType.multipleAttack)||_enemyInstance.isDead||_enemyInstance.waitingToDie||_enemyInstance.hided){

		}else{
			Labyrinth.instance.EnemyStartAttack(_enemyInstance);
		}
	}
		
	private void AlterToPlayerDamageFunc(ref float damage,EnemyInstance enemyInstance, int element,bool directAttack,
		int ignoreReduceDamage,bool ignoreIncreaseDamage,
		bool ignoreSideEffect,
		bool isTesting) {

		// Damage is left unscaled while this enemy is in the pre-emptive strike list.
		if (Labyrinth.instance.preEmptiveStrikeEnemy.Contains(_enemyInstance)) {
			return;
		}

		if (enemyInstance == this._enemyInstance) {
			if (this._hpPercentAttack == null) {
				// The multiplier is 2^count capped at 32. Count 0 gives 1x, count 3 gives 8x, and
				// count 5 or more gives 32x.
				damage = damage * (Mathf.Pow (2, (float)numTimeEnemyAttacked) > 32 ? 32 : Mathf.Pow (2, (float)numTimeEnemyAttacked));
			} else {
				float hpPercentValue;

				// A count past the table's end reuses the last entry.
				if (this.numTimeEnemyAttacked >= this._hpPercentAttack.Length) {
					hpPercentValue = _hpPercentAttack [this._hpPercentAttack.Length - 1].Value;
				} else {
					hpPercentValue = _hpPercentAttack [this.numTimeEnemyAttacked].Value;
				}

				// The result is negative and replaces the incoming damage. With max HP 1000 and
				// 0.3: floor(-300) = -300. A value of 1 or more takes one extra point, so 1.0
				// gives -1001.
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

		if (Labyrinth.instance.preEmptiveStrikeEnemy.Contains(_enemyInstance)) {
			return;
		}

		// This check comes before the enemy match, so it sets the flag for damage from any enemy
		// while the handler is subscribed.
		if (_ignoreReduceDamage) {
			ignoreReduceDamage = 2;
		}
			
		if (enemyInstance == this._enemyInstance) {
			if (_hpPercentAttack != null) {
				// Keeps the max-HP-based damage from being raised further.
				ignoreIncreaseDamage = true;
			}
		}
	}
	
	
	/// <summary>
	/// Writes two ints, a 1 followed by the count. Load reads the count from index 0 of the array
	/// it is passed.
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

	}

	/// <summary>
	/// In table mode, percent is (count+1)/length; otherwise it is count/5. Both are capped at 1.
	/// For a 4-entry table and count 1, percent is 0.5; with no table and count 2, percent is 0.4.
	/// </summary>
	private void SetFieldAnimateSpeedAndAlpha(){

		float percent;

		if (_hpPercentAttack != null && _hpPercentAttack.Length > 0) {
			percent = (float)(this.numTimeEnemyAttacked + 1) / (float)_hpPercentAttack.Length;

		} else {
			percent = (float)this.numTimeEnemyAttacked / 5f;
		}

		if (percent > 1f) {
			percent = 1f;
		}

		// At percent 1 the values reach speed 1.0, alpha 0.859375, rate 4.5, life 1 and size 23.5.
		fieldAnimate.SetSpeedAndAlpha (speed + 0.85f * percent, alphaPercent + 0.5078125f * percent, rate + 3.3f * percent, life - 1f * percent,size+3.5f*percent);
	}

	/// <summary>
	/// Base values used at percent 0.
	/// </summary>
	private float rate = 1.2f;
	private float speed = 0.15f;

	private float alphaPercent = 0.3515625f;

	private float life = 2f;

	private float size = 20f;
}
