using UnityEngine;

/// <summary>
/// Holds the camera's visible area in world units and pixels. Subclasses fill in the sizes in
/// _Init.
/// </summary>
public abstract class CamControl : PluginMonoBehaviour {
	[HideInInspector]
	public float width{get;protected set;}
	[HideInInspector]
	public float height{get;protected set;}
	[HideInInspector]
	public float top{get;protected set;}
	[HideInInspector]
	public float bottom{get;protected set;}
	[HideInInspector]
	public float left{get;protected set;}
	[HideInInspector]
	public float right{get;protected set;}
	[HideInInspector]
	public float widthToHeight{get;protected set;}
	[HideInInspector]
	public float heightToWidth{get;protected set;}
	
	[HideInInspector]
	public float screenWidth{get;protected set;}
	
	[HideInInspector]
	public float screenHeight{get;protected set;}
	
	[HideInInspector]
	public Vector3 camPos{get;protected set;}

	[HideInInspector]
	public ButtonDetection buttonDetection;

    [HideInInspector]
	public float topInPixel{get;protected set;}

	[HideInInspector]
	public float leftInPixel{get;protected set;}

	[HideInInspector]
	public float widthInPixel{get;protected set;}

	[HideInInspector]
	public float heightInPixel{get;protected set;}

	[HideInInspector]
	public float wholeScreenWidthInPixel{get;protected set;}

	[HideInInspector]
	public float wholeScreenHeightInPixel{get;protected set;}

	[HideInInspector]
	public float wholeScreenLeft{get;protected set;}

	[HideInInspector]
	public float wholeScreenTop{get;protected set;}

	[HideInInspector]
	public float wholeScreenHeight{get;protected set;}

	[HideInInspector]
	public float wholeScreenWidth{get;protected set;}

	[HideInInspector]
	public float pixelToWorldPos{get;protected set;}

    protected Camera myCam;
    private bool _isInited;

    private static ButtonDetection[] buttonDetections=new ButtonDetection[0];
    private static object staticKey = new object();

    private static ManagedBool isInputEnabled = new ManagedBool(true);

    protected virtual void _Init()
    {

    }

    public static void DisableAllInput(object key)
    {
        // Detections are switched only while input is still on, so further disables under other
        // keys don't pass staticKey to them again.
        if (isInputEnabled.isTrue)
        {
            int buttonDetectionLength = buttonDetections.Length;
            for (int i = 0; i < buttonDetectionLength; i++)
            {
                buttonDetections[i].Disable(staticKey);
            }
        }
        isInputEnabled.SetFalse(key);
    }

    public static void EnableAllInput(object key)
    {
        isInputEnabled.SetTrue(key);
        // Detections come back only once isInputEnabled reports true after this key is released.
        if (isInputEnabled.isTrue)
        {
            int buttonDetectionLength = buttonDetections.Length;
            for (int i = 0; i < buttonDetectionLength; i++)
            {
                buttonDetections[i].Enable(staticKey);
            }
        }
    }

    /// <summary>
    /// Order matters: _Init must set width, height, widthInPixel and wholeScreenWidth/Height,
    /// because CommonInitAfter reads them.
    /// </summary>
    public void Init()
    {
        CommonInitBefore();
        _Init();
        CommonInitAfter();
    }

    public void Destroy()
    {
        // Unregister first so the static enable and disable loops never reach a destroyed
        // component.
        buttonDetections=ArrayLib.RemoveAll(buttonDetections,buttonDetection);
        Destroy(gameObject);
    }

    protected void CommonInitBefore()
    {
        myCam = camera;
        screenWidth = Screen.width;
        screenHeight = Screen.height;
    }

    protected void CommonInitAfter()
    {
        /////////////Calc Width And Hieght
        camPos = transform.position;
		// Example: camPos (0,0), width 10, height 6 gives top 3, bottom -3, left -5, right 5 and
		// widthToHeight about 1.67. A zero width or height gives infinity or NaN.
		top = camPos.y+height/2 ;
		bottom =camPos.y-height/2 ;
		left = camPos.x-width/2 ;
		right = camPos.x+width/2 ;
		widthToHeight=width/height;
		heightToWidth=height/width;

        wholeScreenLeft = camPos.x - wholeScreenWidth / 2;
        wholeScreenTop = camPos.y + wholeScreenHeight / 2;
        
        // World units per pixel: a width of 10 over 1000 pixels gives 0.01.
        pixelToWorldPos = width / widthInPixel;

		buttonDetection=gameObject.GetComponent<ButtonDetection>();
		// This guard keeps repeated Init calls from adding the same detection twice.
		if(!_isInited){
			if(buttonDetection!=null){
				buttonDetections=ArrayLib.Add(buttonDetections,buttonDetection);
			}
			_isInited=true;
		}
    }

}
