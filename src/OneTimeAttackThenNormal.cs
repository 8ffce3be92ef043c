/*
 * An enemy attribute that makes this enemy's hits in its first counted attacking round 20 times
 * stronger and, with multi-attack on, adds an extra attack 0.2 s later in its first two attacking
 * rounds. SeparateEnemyAttackFunc marks each attacking round, and EndWholeRoundFunc counts a
 * marked round only while the count is at most 1, so counting stops at 2. The hpPercentAttack
 * table does not set the damage here. It only decides whether ignoreIncreaseDamage is raised and
 * how the field effect scales. The count is saved, loaded and optionally reset on game over or
 * retry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OneTimeAttackThenNormal : NewEnemyAttribute{
	

	/// <summary>
	/// Counted attacking rounds. The increment stops at 2, but Load or a reset can set other
	/// values.
	/// </summary>
	private int numTimeEnemyAttacked;
	private bool isAttackedThisRound;

	private readonly bool _willResetIfPlayerDied;
	private readonly bool _isWillMultiAttack;

	/// <summary>
	/// Null for a null or empty constructor argument. It is used only for effect scaling and for
	/// subscribing AlterToPlayerDamage0Func.
	/// </summary>
	private OBDEZA.MFloatParam[] _hpPercentAttack;

	private IconIndex _iconIndex;

	public OneTimeAttackThenNormal (bool willResetIfPlayerDied = false,
		bool isWillMultiAttack = true,
		float[] hpPercentAttack = null,
		IconIndex iconIndex = IconIndex.ICON018) {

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
	}

	protected override void _Activate() {

		_enemyInstance.DisplayBossIcon (_iconIndex);

		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
		SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc;

		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;

		if (this._willResetIfPlayerDied) {
			SkillInstance.gameOverEvent += RetrySuccessFunc;
			SkillInstance.retrySuccessEvent += RetrySuccessFunc;
		}

		if (this._hpPercentAttack != null) {
			SkillInstance.alterToPlayerDamage0Event += AlterToPlayerDamage0Func;
		}

		InitEffect();
	}

	protected override void _DeActivate() {
		SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc;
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

	private FieldAnimation fieldAnimate;
	private GameObject fieldEffectGO;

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
	/// Once the count is 2 the mark is no longer cleared or counted. CalculateDisplayKiller runs
	/// before the HP check, and a dead enemy is deactivated.
	/// </summary>
	private void EndWholeRoundFunc() {

		if (this.isAttackedThisRound) {
			if (this.numTimeEnemyAttacked <= 1) {
				this.numTimeEnemyAttacked++;
				this.isAttackedThisRound = false;
			}
		} 

		Labyrinth.CalculateDisplayKiller ();

		if (_enemyInstance.mData.mCurrentHP <= 0f) {
			this.DeActivate ();
		} else {

			this.SetFieldAnimateSpeedAndAlpha ();
		}
	}

	/// <summary>
	/// The extra attack is queued only at counts 0 and 1, the first two counted attacking rounds.
	/// The gap after the attack is raised to at least 0.2 s to match the coroutine's wait.
	/// </summary>
	private void SeparateEnemyAttackFunc(EnemyInstance enemyInstance,ref bool enemyStillPerformAttack, ref float additionalSeparateTimeAfterAttack,ref float overrideDamage, ref float additionalSeparateTimeBeforeAttack) {
		if (enemyInstance != this._enemyInstance||!enemyStillPerformAttack) {
			return;
		} 

		this.isAttackedThisRound = true;

		if (this._isWillMultiAttack) {

			if (this.numTimeEnemyAttacked <= 1) {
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
		// had multiple attacks blocked.
		if(HaveBlockedThisType(EnemyAttributeType.multipleAttack)||_enemyInstance.isDead||_enemyInstance.waitingToDie||_enemyInstance.hided){

		}else{
			Labyrinth.instance.EnemyStartAttack(_enemyInstance);
		}
	}

	private void AlterToPlayerDamageFunc(ref float damage,EnemyInstance enemyInstance, int element,bool directAttack,
		int ignoreReduceDamage,bool ignoreIncreaseDamage,
		bool ignoreSideEffect,
		bool isTesting) {

		// Only count 0 scales damage, by 20x. After the first counted round the damage passes
		// unchanged.
		if (this.numTimeEnemyAttacked < 1 && enemyInstance == this._enemyInstance) {
			damage = damage * 20f;;
		} 
	}
	private void AlterToPlayerDamage0Func(ref float damage,EnemyInstance enemyInstance, int element,bool directAttack,
		ref int ignoreReduceDamage,ref bool ignoreIncreaseDamage,
		ref bool ignoreSideEffect,
		bool isTesting) {

		// Keeps this enemy's damage from being raised further while a table is set.
		if (enemyInstance == this._enemyInstance) {
			if (_hpPercentAttack != null) {
				ignoreIncreaseDamage = true;
			}
		}
	}
	
	
	/// <summary>
	/// Writes two ints, a 1 followed by the count. Load reads the count from index 0 of the array
	/// it receives.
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

	private void SetFieldAnimateSpeedAndAlpha(){

		float percent;

		// Without a table, percent is count/5, so the counted maximum of 2 gives 0.4. With a
		// 3-entry table, count 2 gives 1.
		if (_hpPercentAttack != null && _hpPercentAttack.Length > 0) {
			percent = (float)(this.numTimeEnemyAttacked + 1) / (float)_hpPercentAttack.Length;

		} else {
			percent = (float)this.numTimeEnemyAttacked / 5f;;
		}

		if (percent > 1f) {
			percent = 1f;
		}

		// At percent 0.4 the values are speed 0.49, rate 2.52, life 1.6 and size 21.4.
		fieldAnimate.SetSpeedAndAlpha (speed + 0.85f * percent, alphaPercent + 0.5078125f * percent, rate + 3.3f * percent, life - 1f * percent,size+3.5f*percent);
	}

	private float rate = 1.2f;
	private float speed = 0.15f;

	private float alphaPercent = 0.3515625f;

	private float life = 2f;

	private float size = 20f;
}
