/// <summary>
/// Fades the sprite out, raising alpha by deltaTime/time each frame and drawing its opacity as 1 -
/// alpha.
/// </summary>
public class CardRareEffect : UnityEngine.MonoBehaviour {
    public tk2dSprite Sprite_tkS;
    public float time;
    public float alpha;

    void Update()
    {
        alpha += UnityEngine.Time.deltaTime/time;
        Sprite_tkS.color = new UnityEngine.Color(1,1,1,1 - alpha);
    }
}
