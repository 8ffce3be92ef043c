using System;
using UnityEngine;

/// <summary>
/// The bar at the top of a view, placed at the screen's middle: its title, which a tap sends the
/// list to its top, and an optional button on the right.
/// </summary>
public class MenuTitleBar : MonoBehaviour
{
	public enum ButtonType
	{
		LIST
	}

	public TextMesh title_TM;
	public Button goTopButton;
	public Button rightButton;
	public TextMesh rightButton_TM;

	private void Awake()
	{
		goTopButton = _CreateButton("Title", new Vector3(-320f, 0f, -5f), 640f, out title_TM);
		rightButton = _CreateButton("RightButton", new Vector3(180f, 0f, -10f), 140f, out rightButton_TM);
		rightButton.gameObject.SetActive(false);
	}

	/// <summary>A button of the bar with its label inside it.</summary>
	private Button _CreateButton(string name, Vector3 position, float width, out TextMesh label)
	{
		GameObject go = new GameObject(name);
		// ButtonDetection only hits colliders in layers 8 and 9.
		go.layer = 8;
		go.transform.parent = transform;
		go.transform.localPosition = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, 80f, 0f);
		box.center = new Vector3(width / 2f, -40f, 0f);
		GameObject text = new GameObject("Label");
		text.transform.parent = go.transform;
		text.transform.localPosition = new Vector3(20f, -40f, -1f);
		label = text.AddComponent<TextMesh>();
		return go.AddComponent<Button>();
	}

	public void SetTitle(string title)
	{
		title_TM.text = title;
	}

	public void SetGoTopAction(Action action)
	{
		goTopButton.CleanTap();
		goTopButton.onTap += action;
	}

	public void EnableButton(string title, ButtonType type, Action action, int iconId)
	{
		rightButton.gameObject.SetActive(true);
		rightButton_TM.text = title;
		rightButton.CleanTap();
		rightButton.onTap += action;
	}

	public void SetButtonTitle(string title)
	{
		rightButton_TM.text = title;
	}
}
