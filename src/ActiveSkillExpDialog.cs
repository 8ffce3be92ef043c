/*
 * Shows a popup for one skill with its name, its level, and either its MP cost against the
 * monster's total MP or its experience bar. Show fills the panel through Setup while the container
 * is collapsed to zero scale, waits one frame, and then calls _Prompt, which scales the panel up
 * and only then arms the tap-to-close handler. Kill scales it back down and destroys the object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ActiveSkillExpDialog : iMonoBehaviour
{
	#region Variables
	public GameObject Container;
	public TextContent	_TitleSkillName;
	public TextContent	_TextSkillLv;
	public ProgressBar	_BarSkillExp;
	public TextContent	_BarSkillExp_Text;

	public BoxCollider _boxCollider;

	public CardView_MonsterName en_TitleSkillName;

	public TextContent	_TextMP;
	public TextContent	_TextMP_Title;
	public GameObject	_MPContainer;
	#endregion

	#region functions
	public ActiveSkillExpDialog () {}

	float FOREGROUND_FADE_LASTING = 0.3f;

	private void Setup(NormalSkill skill, float exp, Transform parentTo, string overrideSkillName, int totalMPOfMonster = -1)
	{
		this.transform.parent = parentTo;
		transform.localPosition = new Vector3(0, 0, -200);
		transform.localScale = Vector3.one;

		en_TitleSkillName.gameObject.SetActive(false);

		// Only an exactly empty override keeps the skill's own name; a null override is not equal
		// to string.Empty, so it is assigned as given.
		if(overrideSkillName == string.Empty) {
			_TitleSkillName.Text = skill.name;
		}
		else {
			_TitleSkillName.Text = overrideSkillName;
		}
		_TextSkillLv.Text = skill.level + " / " + skill.maxLevel;

		// The MP row replaces the experience bar only when the skill costs MP and a positive
		// monster total is passed; the default total of -1 always selects the experience bar.
		if (skill.mpCost > 0 && totalMPOfMonster > 0)
		{
			_MPContainer.SetActive(true);

			_TextMP.Text = skill.mpCost + " / " + totalMPOfMonster;
			_TextMP_Title.Text = Locale.t("LABEL_1091");
			// A cost above the monster's total MP, such as 12 / 10, is drawn in red.
			if (skill.mpCost > totalMPOfMonster)
			{
				_TextMP.SetColorText(Color.red);
			}

			_BarSkillExp.gameObject.SetActive(false);
			_BarSkillExp_Text.gameObject.SetActive(false);
		}
		else
		{
			_MPContainer.SetActive(false);

			_BarSkillExp.gameObject.SetActive(true);
			_BarSkillExp_Text.gameObject.SetActive(true);
	
			float exp_Value = exp;

			// At max level the bar is forced full and labelled "Max". Below max, a value of 100 or
			// more shows as an empty bar, so exp 100 at level 3/5 reads 0%.
			if (skill.level >= skill.maxLevel)
			{
				exp_Value = 100;
			}
			else if (exp_Value >= 100)
			{
				exp_Value = 0;
			}

			// The percentage is truncated, not rounded: exp 57.8 shows "57%".
			string bar_Text = "<b>" + (exp_Value < 100 ? ((int)exp_Value) + "%" : "Max") + "</b>";

			_BarSkillExp.Setup(_BarSkillExp.transform.parent, new Rect(24, 10, 462, 22), new Vector2(510, 42));

			_BarSkillExp.ChangeTo(exp_Value, true, 0.2f);

			_BarSkillExp_Text.Text = bar_Text;
		}

		// Starts collapsed so that _Prompt's scale-to-one tween can open it.
		this.Container.transform.localScale = new Vector3(0.0f, 0.0f, 1);
	}

	public void Show(NormalSkill skill, float exp, Transform parentTo, string overrideSkillName="", int totalMPOfMonster=-1)
	{
		StartCoroutine(_Show(skill, exp, parentTo, overrideSkillName, totalMPOfMonster));
	}

	private IEnumerator _Show(NormalSkill skill, float exp, Transform parentTo, string overrideSkillName, int totalMPOfMonster = -1)
	{
		Setup(skill, exp, parentTo, overrideSkillName, totalMPOfMonster);

		// Waits one frame between Setup and the opening tween.
		yield return null;

		_Prompt();
	}

	public void Kill()
	{
		this._Dismiss(null);
	}

	private void _Prompt()
	{
		// The close handler is added only when the opening tween completes, so taps during the
		// animation do nothing.
		iTween.ScaleTo(this.Container, iTween.Hash("scale", new Vector3(1.0f,1.0f,1), "time", 0.25f, "oncomplete", (Action<System.Object>)((object newVal) => {
										_boxCollider.GetComponent<Button>().onTap += () =>
										{
											Kill();
											AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
										};
		})));
	}

	private void _Dismiss(System.Action in_completeAction = null)
	{
		// Clearing onTap first stops repeated taps during the closing tween from calling Kill
		// again.
		_boxCollider.GetComponent<Button>().onTap = null;

		iTween.ScaleTo(this.Container, iTween.Hash("scale", new Vector3(0,0,1), "time", 0.25f, "oncomplete", (Action<System.Object>)((object newVal) => {
								GameObject.Destroy(this.gameObject);
								if(in_completeAction != null) in_completeAction();
		})));
	}
#endregion
}
