using UnityEngine;

/// <summary>
/// Routes presses to the GUI_Button under the pointer. Only colliders in layer mask 768 are hit.
/// </summary>
public class ButtonDetection : PluginMonoBehaviour {

	private Camera myCamera;

	private ManagedBool isEnabled = new ManagedBool(true);

	public event VoidDelegate globalMouseUpEvent;

	private Ray ray;
	private RaycastHit clickedPoint;

	private GUI_Button currentOverGUIButton;
	private GUI_Button currentDownGUIButton;
	private GUI_Button tmpMyGUIButton;
	void Awake()
	{
		myCamera=camera;
	}

	public void Disable(object key)
	{
		isEnabled.SetFalse(key);
		// Unity skips Update while enabled is false, so this stops all button handling.
		this.enabled=isEnabled.isTrue;
	}

	public void Enable(object key)
	{
		isEnabled.SetTrue(key);
		this.enabled=isEnabled.isTrue;
	}

	// Update is called once per frame
	void Update () {
		if(InputHandler.GetMouseButtonDown()){
			ray = myCamera.ScreenPointToRay(InputHandler.mousePosition);
			if(Physics.Raycast(ray,out clickedPoint,Mathf.Infinity, 768)){
				tmpMyGUIButton = clickedPoint.transform.GetComponent<GUI_Button>();
				tmpMyGUIButton.ButtonDownEvent(clickedPoint.transform);
				tmpMyGUIButton.ButtonDownWithFingerPosEvent(clickedPoint.point);
				currentDownGUIButton=currentOverGUIButton=tmpMyGUIButton;
			}else{
				currentDownGUIButton=null;
			}
		}else if(InputHandler.GetMouseButtonUp()){
			if(globalMouseUpEvent != null){
				globalMouseUpEvent.Invoke();
			}
			ray = myCamera.ScreenPointToRay(InputHandler.mousePosition);
			if(Physics.Raycast(ray,out clickedPoint,Mathf.Infinity, 768)){
				tmpMyGUIButton = clickedPoint.transform.GetComponent<GUI_Button>();
				// The release only counts over the button that received the press.
				if(tmpMyGUIButton==currentDownGUIButton){
					tmpMyGUIButton.ButtonUpEvent(clickedPoint.transform,-1);
				}
			}
		}else if(InputHandler.GetMouseButton()){
			ray = myCamera.ScreenPointToRay(InputHandler.mousePosition);
			if(Physics.Raycast(ray,out clickedPoint,Mathf.Infinity, 768)){
				tmpMyGUIButton = clickedPoint.transform.GetComponent<GUI_Button>();
				// Over is re-sent every frame until ButtonOverEvent accepts it by returning true.
				if(tmpMyGUIButton!=currentOverGUIButton){
					if(tmpMyGUIButton.ButtonOverEvent(clickedPoint.transform)){
						currentOverGUIButton=tmpMyGUIButton;
					}
				}
			}else{
				// Dragging off every button clears the hover, so re-entering the same button fires
				// Over again.
				currentOverGUIButton=null;
			}
		}
	}
}
