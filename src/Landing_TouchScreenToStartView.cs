using System;
using UnityEngine;

/// <summary>
/// The landing screen: once the start is ready it asks for a touch anywhere. A new player is
/// registered and logged in by that touch; a logged-in player is welcomed back. Then the game is
/// entered (the world map).
/// </summary>
public class Landing_TouchScreenToStartView : View
{
	/// <summary>True while the landing view is on screen and has finished entering.</summary>
	public static bool landingLoadComplete = false;
	private static Landing_TouchScreenToStartView _current;

	private TextMesh _text;
	private Button _touchArea;

	public override float OnEnter()
	{
		_current = this;
		GameObject text = new GameObject("Text");
		text.transform.parent = transform;
		text.transform.localPosition = new Vector3(320f, -700f, 0f);
		_text = text.AddComponent<TextMesh>();
		GameObject area = new GameObject("TouchArea");
		area.transform.parent = transform;
		area.transform.localPosition = new Vector3(320f, -480f, 0f);
		area.layer = DialogBuilder.LAYER;
		area.AddComponent<BoxCollider>().size = new Vector3(SF.DESIGN_WIDTH, SF.DESIGN_HEIGHT, 1f);
		_touchArea = area.AddComponent<Button>();
		area.SetActive(false);
		return 0f;
	}

	public override void OnEnterDidFinish()
	{
		landingLoadComplete = true;
	}

	public override void WillExit()
	{
		landingLoadComplete = false;
	}

	void OnDestroy()
	{
		landingLoadComplete = false;
	}

	/// <summary>A touch registers a new user and logs it in; a failure says so and waits for the
	/// next touch.</summary>
	public static void StartWithRegister(Action onComplete)
	{
		_current._WaitForTouch(Locale.t("LANDING_TOUCH_TO_START"), delegate() {
			Game.Register(delegate() {
				Game.Login(delegate() {
					if (Game.runtimeData.user == null)
					{
						_current._text.text = Locale.t("LANDING_NETWORK_ERROR");
						return;
					}
					Game.UserInfoUpdated();
					_Enter(onComplete);
				});
			});
		});
	}

	public static void StartWithLoginUser(Action onComplete)
	{
		User user = Game.runtimeData.user;
		_current._WaitForTouch(user == null ? Locale.t("LANDING_NETWORK_ERROR") : Locale.t("LANDING_WELCOME_BACK", new object[] { "@name", user.name }), delegate() {
			_Enter(onComplete);
		});
	}

	private void _WaitForTouch(string text, Action onTouch)
	{
		_text.text = text;
		_touchArea.onTap = onTouch;
		_touchArea.gameObject.SetActive(true);
	}

	private static void _Enter(Action onComplete)
	{
		onComplete();
		ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP, null, null);
	}
}
