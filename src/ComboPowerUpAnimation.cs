/// <summary>
/// Shows and fades a combo label made of two text meshes over a background sprite. EnableUpdate2
/// turns the renderer and component on and resets all three to full colour. EnableUpdate hides the
/// label and stops Update. While a caller keeps fadeOut set, Update fades everything over about one
/// second.
/// </summary>
public class ComboPowerUpAnimation : iMonoBehaviour {
    public tk2dTextMesh text_tktm;
    public tk2dTextMesh text2_tktm;
    public tk2dSprite comboBg_tks;
    UnityEngine.Renderer thisRender ;
    public bool fadeOut;
    float colorAlpha;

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
        text2_tktm.color = new UnityEngine.Color(1,1,1,1);
        comboBg_tks.color = new UnityEngine.Color(1,1,1,0.7372549f);
        
        text_tktm.Commit ();
        text2_tktm.Commit ();
    }

    public void FadeOutEffect()
    {
        // Alpha drops by 1 per second, so after 0.5 s the text is at 0.5 and the background at 0.5
        // × 0.7372549 ≈ 0.37.
        colorAlpha += UnityEngine.Time.deltaTime*1f;
        text_tktm.color = new UnityEngine.Color(1,1,1, 1-colorAlpha);
        text2_tktm.color = new UnityEngine.Color(1,1,1, 1-colorAlpha);
        text2_tktm.Commit ();
        comboBg_tks.color = new UnityEngine.Color(1,1,1, (1-colorAlpha)*0.7372549f);
        // Clearing fadeOut stops Update from calling this again once the text is fully
        // transparent.
        if( text_tktm.color.a <= 0) fadeOut = false;
    }

    public void PlayEffect()
    {
        // The ring spawns 40% of the text width left of and 30% of its height above the pivot, so
        // a 2 × 1 text gives an offset of (-0.8, +0.3). It is destroyed after 0.3 s.
        UnityEngine.Destroy(UnityEngine.GameObject.Instantiate(BriviriaParticleBank.instance.comboRing_GO, transform.position 
            - new UnityEngine.Vector3( text_tktm.GetComponent<UnityEngine.Renderer>().bounds.size.x/2f*0.8f , - text_tktm.GetComponent<UnityEngine.Renderer>().bounds.size.y/2f*0.6f , 0) 
            ,UnityEngine.Quaternion.identity) , 0.3f );
    }
}
