/*
 * Shows a card's reference story in a popup over a darkened foreground sprite. ShowRef runs
 * SetupRef, waits a frame, fades the foreground to 80% black and scales the base panel in. When
 * that tween completes, _Prompt registers the close handlers and starts SetStory, which lays out
 * the scrolling story text and fades in separator sprites above the skill headings. Kill fades the
 * foreground out, scales the panel to zero, restores the earlier back-press action and destroys
 * the object; the optional callback from SetupForNewCard runs after the foreground fade-out.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CharacterRefPanel : MonoBehaviour {
	#region Variables
	protected Transform _transform;

	public GameObject   base_GO;
	private Transform   _base_T;
	private Renderer    _base_Renderer;
	public BoxCollider boxCollider;
	// Second box collider for small dialog, to make user can press everywhere to close this window
	public BoxCollider boxCollider_WholeScreen;

	private tk2dSlicedSprite sprite;
	public TextContent name_TC;
	public TextContent story_TM;

	public ScrollMessage scrollMsg;

	public tk2dSprite foregroundBlock_Sprite;

	private System.Action _onNewCardRefClosed;

	public System.Action backButtonAction;
	#endregion

	#region functions

	string name = string.Empty;
	string story = string.Empty;

	float FOREGROUND_FADE_LASTING = 0.3f;
	float FADE_LASTING = 1.5f;
	float MONSTER_FADE_LASTING = 1.2f;
	float multiplier = Common.CARD_STORY_TM_MULITIPLIER; // Card story font size multiplier to fair the size of the same size font

	private void SetupRef(Card card, string in_Name, Transform parentTo, System.Action onSuccess = null, tk2dSprite foreground = null)
	{
		_transform = transform;
		_transform.parent = parentTo;
		_transform.localPosition = new Vector3(0, 0, -200);
		// Local z is set first. Then the world y is moved to the safe-area centre, keeping the
		// resulting world x and z.
		_transform.position = new Vector3(_transform.position.x, Common.SCREEN_SAFE_AREA_CENTER_Y, _transform.position.z);
		_transform.localScale = Vector3.one;

		_base_T = base_GO.GetComponent<Transform>();
		_base_Renderer = base_GO.GetComponent<Renderer>();
		
		sprite = base_GO.GetComponent<tk2dSlicedSprite>();

		name = in_Name;
		if(foreground != null) {
			foregroundBlock_Sprite = foreground;
		}
		// onSuccess is not invoked here. It is kept as backButtonAction and given back to
		// ViewController as the back-press handler when the panel is dismissed.
		if (onSuccess != null)
		{
			backButtonAction = onSuccess;
		}

		name_TC.Text = Locale.t("DIALOG_378");
	    story = card.reference;

		// The panel starts at zero scale so _Prompt can grow it; the story text is only written
		// later, in SetStory.
		base_GO.transform.localScale = new Vector3(0,0,0);

		// Halts any fade still running on the foreground sprite before FadeInForeground starts a
		// new one.
		iTween.Stop(foregroundBlock_Sprite.gameObject);
	}

	private IEnumerator SetStory()
	{
		// Runs only after the panel has finished scaling in, and then waits two more frames before
		// writing the text.
		yield return null;
		yield return null;

		Watchdog.Log("---=== Start Set Story ===---");

		story_TM.textmesh.characterSize = 9.7f;
		story_TM.SetColorText(story, 210, 210, 210, 255);
        story_TM.Commit();

		Watchdog.Log("---=== Finsih Set Story ===---");


		// Scrolling is set up after Commit, with 300 passed as its size argument.
		scrollMsg.Setup(story_TM, 300f, DialogBuilder.ScrollTextAlign.Left);
		
#region Setup Fader Control Params
		iTween.FadeFrom(this.story_TM.gameObject, iTween.Hash("alpha", 0.0f, "time", FADE_LASTING, "delay", 0.25f));
#endregion

		SetUpSplitter(story_TM);

		// The whole text root is scaled by the font multiplier after the separators are attached
		// under the story text, so they scale with it.
		scrollMsg.textRoot.transform.localScale = Vector3.one * multiplier;
		// Shifts the text by the negative of its collider's x centre, cancelling that horizontal
		// offset.
		this.story_TM.gameObject.transform.localPosition = new Vector3(-(this.story_TM.gameObject.GetComponent<BoxCollider>().center.x), 0, 0);
	}

	public void ShowRef(Card card, Transform parentTo, System.Action onSuccess = null, tk2dSprite foreground = null)
	{
		base.StartCoroutine(this._ShowRef(card, parentTo, onSuccess, foreground));
	}

	public void SetupForNewCard(System.Action onNewCardRefClosed)
	{
		this._onNewCardRefClosed = onNewCardRefClosed;
	}

	private IEnumerator _ShowRef(Card card, Transform parentTo, System.Action onSuccess = null, tk2dSprite foreground = null)
	{
		Watchdog.Log("---=== Start Setup ===---");
		this.SetupRef(card, card.name, parentTo, onSuccess, foreground);
		Watchdog.Log("---=== End Setup ===---");

		yield return null;

		FadeInForeground();

		_Prompt();
	}

	public void FadeInForeground()
	{
		// The reset stops any running tween and zeroes the alpha, so a fade-in always starts from
		// fully transparent.
		ResetForeground();

		this.foregroundBlock_Sprite.gameObject.SetActive(true);
		iTween.ValueTo(this.foregroundBlock_Sprite.gameObject, iTween.Hash(
			"from", 0f,
			"to", 0.8f,
			"time", 0.25f,
			"easetype", iTween.EaseType.easeInOutSine,
			"onupdate", (Action<object>)((object newVal) => {
				this.foregroundBlock_Sprite.color = new Color(0,0,0,(float) newVal);
			})));
	}
	
	public void FadeOutForeground()
	{
		iTween.Stop(foregroundBlock_Sprite.gameObject);
		iTween.ValueTo(this.foregroundBlock_Sprite.gameObject, iTween.Hash(
			"from", 0.8f,
			"to", 0f,
			"time", FOREGROUND_FADE_LASTING,
			"easetype", iTween.EaseType.easeInOutSine,
			"onupdate", (Action<object>)((object newVal) => {
				this.foregroundBlock_Sprite.color = new Color(0,0,0,(float) newVal);
			}),
			"oncomplete", (Action<object>)((object newVal) => {
				// Runs after the 0.3 s fade-out: the sprite is hidden again and the new-card
				// callback, if one was set, fires.
				ResetForeground();
				if (_onNewCardRefClosed != null)
				{
					_onNewCardRefClosed();
				}
			})));
	}

	public void ResetForeground()
	{
		iTween.Stop(foregroundBlock_Sprite.gameObject);
		this.foregroundBlock_Sprite.color = new Color(0,0,0,0);
		this.foregroundBlock_Sprite.gameObject.SetActive(false);
	}

	public void Kill()
	{
		// Both tweens start together: the foreground fades over 0.3 s while the panel shrinks over
		// 0.25 s.
		FadeOutForeground();
		this._Dismiss();
	}

	private void _Prompt()
	{
		iTween.ScaleTo(this.base_GO, iTween.Hash("scale", new Vector3(1.0f,1.0f,1), "time", 0.25f, "oncomplete", (Action<System.Object>)((object newVal) => {
			// From here the back press also closes the panel; _Dismiss later hands it over to
			// backButtonAction.
			ViewController.SetOverlayCardInfoBackPress(Kill);

			boxCollider.GetComponent<Button>().onTap += () => {
				Kill();
				AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
			};
			// The whole-screen collider makes a tap anywhere close the panel, using the same
			// handler as the panel collider.
			boxCollider_WholeScreen.GetComponent<Button>().onTap += () => {
				Kill();
				AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
			};
			
			Watchdog.Log("Prompt finish");
			StartCoroutine(this.SetStory());
		})));
	}

	private void _Dismiss(System.Action in_completeAction = null)
	{
		// Both handlers are cleared before the closing tween so that extra taps cannot call Kill
		// again.
		boxCollider.GetComponent<Button>().onTap = null;
		boxCollider_WholeScreen.GetComponent<Button>().onTap = null;

		
		iTween.ScaleTo(this.base_GO, iTween.Hash("scale", new Vector3(0,0,1), "time", 0.25f, "oncomplete", (Action<System.Object>)((object newVal) => {
			if (this.backButtonAction != null)
			{
				ViewController.SetOverlayCardInfoBackPress(this.backButtonAction);
			}
			GameObject.Destroy(this.gameObject);
			if(in_completeAction != null) in_completeAction();
		})));
	}

#region Splitter
	private void SetUpSplitter(TextContent formattedText)
	{
        BoxCollider formattedBox = formattedText.GetComponent<BoxCollider>();
		if (formattedBox == null)
		{
			return;
		}

		int lineNum = formattedText.lineNum;
		// Height of one text line; for example, a collider 300 units tall over 10 lines gives 30.
		float height = formattedBox.size.y / lineNum;
		string[] splitter = new string[] {};

		if (Common.CurrentLanguageType() == Common.LanguageType.LANG_ZH)
		{
			splitter = new string[]{"隊伍技能：", "組合技能："};
		}
		else {
			splitter = new string[]{"Team Skill:", "Combine Skill:"};
		}
		// The list used below holds the headings of both languages, whichever branch ran above.
		splitter = new string[]{"隊伍技能：", "組合技能：", "Team Skill:", "Combine Skill:"};
		
		string[] paraCollection = formattedText.textmesh.text.Split('\n');
		
		for (int i = 0; i < paraCollection.Length; i++)
		{
			// A paragraph matches when it contains any of the headings anywhere in its text.
			if(Array.Exists(splitter, _currText => paraCollection[i].Contains(_currText)))
			{
				GameObject obj = ResourcesManager.PrefabLoader.Load<MonoBehaviour>(ResourcesManager.PrefabLoader.ID.DialogSeparator_Prefab).gameObject;

				var separatorSprite = obj.GetComponent<tk2dSprite>();
				separatorSprite.color = new Color(1, 1, 1, 0);
				float sprite_Top = separatorSprite.GetBounds().size.y;

				obj.transform.parent = this.story_TM.gameObject.transform;
				obj.transform.localScale = Vector3.one;
				// Placement uses paragraph index i: with a line height of 30, paragraph 3 sits at
				// y = -90 plus the sprite's height, centred on the collider's x.
				obj.transform.localPosition = new Vector3(formattedBox.center.x, (- height) * i + sprite_Top, 0);

				// Separators fade in with the same 0.25 s delay and 1.5 s duration as the story
				// text.
				iTween.ValueTo(obj.gameObject, iTween.Hash(
						"delay", 0.25f,
						"from", 0f,
						"to", 1f,
						"time", FADE_LASTING,
						"easetype", iTween.EaseType.easeInOutSine,
						"onupdate", (Action<System.Object>)((System.Object newVal) => {
							float alpha = (float)newVal;
							separatorSprite.color = new Color(1, 1, 1, alpha);
					})));
			}
		}
	}
#endregion
#endregion
}
