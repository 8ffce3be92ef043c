using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a dialog: a title, a message, sub views in a column, a progress line and a row of
/// buttons. Show puts it on screen in front of the menus, replacing the one shown, and keeps it
/// across scene loads. A tap on a sub view runs its action; a tap on a button closes the dialog
/// when the button should hide, then runs the button's action. A blocked button does nothing.
/// </summary>
public class DialogBuilder
{
	public const int LAYER = 8;

	/// <summary>The dialog on screen, or null.</summary>
	public static DialogBuilder current;

	public string title = string.Empty;
	public string message = string.Empty;
	public List<DialogBuilderButton> buttons = new List<DialogBuilderButton>();
	public List<GameObject> subViews = new List<GameObject>();
	public GameObject root;
	private readonly List<Action> _subViewActions = new List<Action>();
	private TextMesh _progress;
	private bool _hasProgress;

	public DialogBuilder()
	{
	}

	/// <summary>A dialog telling the message, with an OK button that closes it.</summary>
	public DialogBuilder(string message)
	{
		this.message = message;
		AddButton(Locale.t("LABEL_OK"), null);
	}

	public void SetTitle(string title, float x = 0f, float y = 0f)
	{
		this.title = title;
	}

	public void SetMessage(string message, float x = 0f, float y = 0f)
	{
		this.message = message;
	}

	public void AddSubView(GameObject subView)
	{
		AddLinearSubView_V(subView, null);
	}

	/// <summary>A sub view below the ones before it; a tap on it runs the action.</summary>
	public void AddLinearSubView_V(GameObject subView, Action onTap, bool isFirst = false)
	{
		subViews.Add(subView);
		_subViewActions.Add(onTap);
	}

	public void AddButton(string label, Action action, bool isLighten = false, bool shouldHide = true, float CD = 500f, bool isCounting = false, int counter = 0, bool isBlocked = false, bool isOneShot = false, string alternativeButtonName = "")
	{
		DialogBuilderButton button = new DialogBuilderButton();
		button.label = label;
		button.action = action;
		button.isLighten = isLighten;
		button.shouldHide = shouldHide;
		button.CD = CD;
		button.isCounting = isCounting;
		button.counter = counter;
		button.isBlocked = isBlocked;
		button.isOneShot = isOneShot;
		button.alternativeButtonName = alternativeButtonName;
		buttons.Add(button);
	}

	/// <summary>A progress line, "value / max", set with SetProgress.</summary>
	public void AddProgress()
	{
		_hasProgress = true;
	}

	public GameObject Show(bool closeOnTapOutside = false, Action onClose = null, bool keepPrevious = false, bool noAnimation = false, Transform parent = null)
	{
		if (current == this && root != null)
		{
			return root;
		}
		Hide();
		current = this;
		root = new GameObject("Dialog");
		UnityEngine.Object.DontDestroyOnLoad(root);
		root.transform.position = new Vector3(0f, 0f, -100f);
		float y = -250f;
		_AddText("Title", title, ref y);
		_AddText("Message", message, ref y);
		for (int i = 0; i < subViews.Count; i++)
		{
			GameObject view = subViews[i];
			view.transform.parent = root.transform;
			view.transform.localPosition = new Vector3(320f, y, 0f);
			y -= 90f;
			_Tappable(view, _subViewActions[i]);
		}
		if (_hasProgress)
		{
			_progress = _AddText("Progress", string.Empty, ref y);
		}
		for (int i = 0; i < buttons.Count; i++)
		{
			DialogBuilderButton button = buttons[i];
			GameObject go = new GameObject("Button");
			go.transform.parent = root.transform;
			go.transform.localPosition = new Vector3(640f * (i + 1) / (buttons.Count + 1), y, 0f);
			go.AddComponent<TextMesh>().text = button.label;
			// Each button's collider keeps within its share of the row, so many buttons do not overlap.
			go.AddComponent<BoxCollider>().size = new Vector3(Mathf.Min(200f, 640f / (buttons.Count + 1)), 80f, 1f);
			_Tappable(go, delegate() { _Press(button); });
		}
		return root;
	}

	public static void Hide()
	{
		if (current != null && current.root != null)
		{
			UnityEngine.Object.Destroy(current.root);
		}
		current = null;
	}

	public static void SetProgress(int value, int max)
	{
		if (current != null && current._progress != null)
		{
			current._progress.text = value + " / " + max;
		}
	}

	public static void HideProgressDialog()
	{
		if (current != null && current._hasProgress)
		{
			Hide();
		}
	}

	private void _Press(DialogBuilderButton button)
	{
		if (button.isBlocked)
		{
			return;
		}
		if (button.shouldHide && current == this)
		{
			Hide();
		}
		if (button.action != null)
		{
			button.action();
		}
	}

	private TextMesh _AddText(string name, string text, ref float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = root.transform;
		go.transform.localPosition = new Vector3(320f, y, 0f);
		y -= 90f;
		TextMesh textMesh = go.AddComponent<TextMesh>();
		textMesh.text = text;
		return textMesh;
	}

	/// <summary>Gives the object a collider on the buttons' layer and a Button running the action.</summary>
	private static void _Tappable(GameObject go, Action action)
	{
		go.layer = LAYER;
		if (go.GetComponent<Collider>() == null)
		{
			go.AddComponent<BoxCollider>().size = new Vector3(200f, 80f, 1f);
		}
		Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
		button.onTap += action;
	}
}
