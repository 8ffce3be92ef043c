/// <summary>
/// Shows and fades a single text mesh. EnableUpdate2 makes it visible and opaque, and EnableUpdate
/// hides it and stops Update. While fadeOut is set, Update fades the text over about one second,
/// then the component disables itself, which also ends its per-frame Commit.
/// </summary>
public class One_Number : iMonoBehaviour {
    public UnityEngine.GameObject overridePS;
    public tk2dTextMesh text_tktm;
    public bool fadeOut;
    public float colorAlpha;
    UnityEngine.Renderer thisRender ;

    void Awake()
    {
        thisRender = GetComponent<UnityEngine.Renderer>();
    }

    void Update()
    {
        if( fadeOut ) FadeOutEffect();
        text_tktm.Commit ();
    }

    public void EnableUpdate()
    {
        thisRender.enabled = false;
        this.enabled = false;
    }

    public void EnableUpdate2()
    {
        thisRender.enabled = true;
        this.enabled = true;
        fadeOut = false;
        colorAlpha = 0;
        text_tktm.color = new UnityEngine.Color(1,1,1,1);
    }

    public void FadeOutEffect()
    {
        colorAlpha += UnityEngine.Time.deltaTime*1f;
        text_tktm.color = new UnityEngine.Color(1,1,1, 1 - colorAlpha);
        // Once alpha passes 1 it is clamped and the component turns itself off, ending the fade
        // while fadeOut stays true.
        if(colorAlpha > 1)
        {
            colorAlpha = 1;
            this.enabled = false;
        }
    }

    void PlayEffect()
    {
        // Spawns overridePS when it is assigned, otherwise the bank's ComboEffect_PS2. It sits a
        // quarter of the text width left of and 40% of the text height above the pivot, and is
        // destroyed after 1.5 s.
        if( overridePS != null )
        {
            UnityEngine.Destroy(UnityEngine.GameObject.Instantiate( overridePS
                ,transform.position + new UnityEngine.Vector3( -text_tktm.GetComponent<UnityEngine.Renderer>().bounds.size.x/4 , text_tktm.GetComponent<UnityEngine.Renderer>().bounds.size.y/2 * 0.8f ,0)  
                ,UnityEngine.Quaternion.identity) ,1.5f );
        }else
        {
            UnityEngine.Destroy(UnityEngine.GameObject.Instantiate( BriviriaParticleBank.instance.ComboEffect_PS2
                ,transform.position + new UnityEngine.Vector3( -text_tktm.GetComponent<UnityEngine.Renderer>().bounds.size.x/4 , text_tktm.GetComponent<UnityEngine.Renderer>().bounds.size.y/2 * 0.8f ,0)  
                ,UnityEngine.Quaternion.identity) ,1.5f );
        }
    }


}
