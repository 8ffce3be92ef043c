/*
 * Represents one physics runestone: it builds its mesh and collider, finds its chain neighbours by
 * radial raycasts, and draws links and numbers for the chain. Chain membership is marked by
 * isRaycasted and by moving the stone to layer 8, which every chain ray excludes, so marked stones
 * are neither hit again nor block rays toward stones behind them. Stones add themselves to
 * CrashFever_Minigame.instance.destroyRunestone, and ResetRaycastOnThisRunestone undoes the
 * marking. When a chain pops, initSplitEffect must run before Split, which scatters four mesh
 * pieces that outlive the destroyed stone.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrashFever_Runestone : MonoBehaviour
{
    public bool isBig;
    public bool isRaycasted;
    public Element.ID element;
    public Rigidbody2D go_rb2d;
    public PolygonCollider2D go_polycollider2d;
    public tk2dTextMesh destroyNumberOrder;

    public MeshRenderer mr;
    public GameObject[] splittedPieces_GO = new GameObject[4];
    public Mesh[] splittedPieces_Mesh = new Mesh[4];
    public List<GameObject> linePath;
    public Animate_Vibrate animateVibrate;

    public Transform[] splittedPieces_T;
    AnimateOnce_ConstVelocitys splitAnimate;

    /// <summary>
    /// Builds a temporary quad with the level-1 gem UV for the element, copies its material and
    /// mesh onto a new prefab instance, adds a PolygonCollider2D with the given physics material,
    /// and then destroys the quad.
    /// </summary>
    public static CrashFever_Runestone Create(Element.ID element, Material runestoneMaterial, PhysicsMaterial2D phymat, Transform runestonepoolT)
    {
        GameObject rsRect = CreateRect.Create(0.66f, runestoneMaterial, MaterialLib.lv1GemUV[(int)element]);

        CrashFever_Runestone rs = ((GameObject)Instantiate(Resources.Load("Prefab/CF_Runestone"))).GetComponent<CrashFever_Runestone>();
        rs.element = element;
        rs.mr = rs.gameObject.AddComponent<MeshRenderer>();
        rs.mr.material = rsRect.GetComponent<MeshRenderer>().material;
        MeshFilter mf = rs.gameObject.AddComponent<MeshFilter>();
        mf.mesh = rsRect.GetComponent<MeshFilter>().mesh;

        rs.name = element.ToString();
        rs.gameObject.transform.parent = runestonepoolT;
        rs.go_rb2d = rs.gameObject.GetComponent<Rigidbody2D>();
        rs.go_polycollider2d = rs.gameObject.AddComponent<PolygonCollider2D>();
        rs.go_polycollider2d.sharedMaterial = phymat;
        // A new stone starts on layer 8, which chain rays exclude; ResetRaycastOnThisRunestone is
        // what moves a stone to layer 0.
        rs.gameObject.layer = 8;
        rs.linePath = new List<GameObject>();

        Destroy(rsRect);
        return rs;
    }

    /// <summary>
    /// Only the touched stone uses the big pattern when it is big; stones reached by the recursive
    /// search always pass false and search as small.
    /// </summary>
    public void RaycastFromThis(bool firstRunestone)
    {
        if (isBig && firstRunestone)
        {
            BigRunestoneRaycast();
        }
        else
        {
            SmallRunestoneRaycast();
        }
    }

    /// <summary>
    /// Casts numofRaysForRaycast rays evenly around the stone (12 rays means one every 30°). Each
    /// ray is 1.3 times the collider width long. Unchained stones of the same element that are hit
    /// join the chain, and the search then recurses from each, forming a depth-first flood fill.
    /// </summary>
    public void SmallRunestoneRaycast()
    {
        float angleIncrease = 360f / CrashFever_Minigame.instance.numofRaysForRaycast;
        float angle = 0;
        float distance = go_polycollider2d.bounds.size.x * CrashFever_Minigame.instance.raycastDistanceMultiplierForSmallRunestone;
        int layer = 1 << 8;

        // Puts this stone on the excluded layer so its own rays, which start inside its collider,
        // pass through it.
        gameObject.layer = 8;
        layer = ~layer; // ~ means it ignores the raycast of the ignored layer
        List<Collider2D> tempcolliderlist = new List<Collider2D>();
        while (angle < 360)
        {
            Vector2 direction = Quaternion.Euler(0, 0, angle) * Vector2.right;
            RaycastHit2D hit = Physics2D.Raycast(gameObject.transform.position, direction, distance, layer);
            if (hit.collider != null && hit.collider.gameObject.GetComponent<CrashFever_Runestone>() != null && !hit.collider.gameObject.GetComponent<CrashFever_Runestone>().isRaycasted && hit.collider.gameObject.GetComponent<CrashFever_Runestone>().element == element)
            {
                CrashFever_Runestone hitRS = hit.collider.gameObject.GetComponent<CrashFever_Runestone>();
                tempcolliderlist.Add(hit.collider);
                // Marking before recursing stops any stone from being chained twice, so cycles
                // between neighbours cannot loop.
                SetNextRaycastedRunestoneEffect(hitRS, true);
            }
            angle += angleIncrease;
        }

        foreach (Collider2D hitRS in tempcolliderlist)
        {
            hitRS.gameObject.GetComponent<CrashFever_Runestone>().RaycastFromThis(false);
        }
    }

    /// <summary>
    /// Chains every stone hit by the rays whatever its element, unnumbered and without recursion.
    /// It then adds every unchained stone of its own element anywhere in the pool that is not on
    /// layer 8.
    /// </summary>
    public void BigRunestoneRaycast()
    {
        float angleIncrease = 360f / CrashFever_Minigame.instance.numofRaysForRaycast;
        float angle = 0;
        float distance = go_polycollider2d.bounds.size.x * CrashFever_Minigame.instance.raycastDistanceMultiplierForBigRunestone;
        int layer = 1 << 8;
        layer = ~layer;

        while (angle < 360)
        {
            Vector2 direction = Quaternion.Euler(0, 0, angle) * Vector2.right;
            RaycastHit2D hit = Physics2D.Raycast(gameObject.transform.position, direction, distance, layer);
            if (hit.collider != null)
            {
                // Assumes anything on the included layers carries a CrashFever_Runestone
                // component.
                if (!hit.collider.gameObject.GetComponent<CrashFever_Runestone>().isRaycasted)
                {
                    CrashFever_Runestone hitRS = hit.collider.gameObject.GetComponent<CrashFever_Runestone>();
                    SetNextRaycastedRunestoneEffect(hitRS, false);
                }
            }
            angle += angleIncrease;
        }

        for (int i = 0; i < CrashFever_Minigame.instance.runestonePoolList[element].Count; i++)
        {
            if (!CrashFever_Minigame.instance.runestonePoolList[element][i].isRaycasted && CrashFever_Minigame.instance.runestonePoolList[element][i].gameObject.layer != 8)
            {
                SetNextRaycastedRunestoneEffect(CrashFever_Minigame.instance.runestonePoolList[element][i], false);
            }
        }
    }

    /// <summary>
    /// Joins a stone to the chain: it goes to layer 8 and is appended to the minigame's list, drawn
    /// at half alpha, and marked.
    /// </summary>
    public void SetNextRaycastedRunestoneEffect(CrashFever_Runestone runestone, bool numbering)
    {
        runestone.gameObject.layer = 8;
        CrashFever_Minigame.instance.destroyRunestone.Add(runestone);
        runestone.mr.material.color = new Color(runestone.mr.material.color.r, runestone.mr.material.color.g, runestone.mr.material.color.b, 0.5f);
        runestone.isRaycasted = true;

        if (numbering)
        {
            // The label is the chain length after the append, so the first numbered stone shows 1
            // when it is at index 0.
            runestone.destroyNumberOrder.text = CrashFever_Minigame.instance.destroyRunestone.Count.ToString();
            CreateLinks(runestone.gameObject.transform);
        }
    }

    /// <summary>
    /// Adds a line child sitting 1 unit in front of this stone. Its second point is set to the
    /// world offset from this stone to endpoint, and its colour comes from pathColor by element.
    /// </summary>
    void CreateLinks(Transform endpoint)
    {
        LineRenderer linerenderer = Instantiate(CrashFever_Minigame.runestoneLinePathT).GetComponent<LineRenderer>();
        linerenderer.gameObject.transform.parent = gameObject.transform;
        linerenderer.gameObject.transform.localPosition = new Vector3(0, 0, -1);
        linerenderer.SetPosition(1, endpoint.position - gameObject.transform.position);
        linerenderer.material.color = CrashFever_Minigame.pathColor[(int)element];
        linePath.Add(linerenderer.gameObject);
    }

    public void ResetRaycastOnThisRunestone()
    {
        // Restores the stone to layer 0, full alpha and an empty label, and destroys every link
        // line it owns.
        if (gameObject != null)
        {
            isRaycasted = false;
            gameObject.layer = 0;
            mr.material.color = new Color(mr.material.color.r, mr.material.color.g, mr.material.color.b, 1f);
            destroyNumberOrder.text = string.Empty;
            destroyNumberOrder.Commit();

            for (int i = 0; i < linePath.Count; i++)
            {
                Destroy(linePath[i]);
            }
            linePath.Clear();
        }
    }

    /// <summary>
    /// Clears the stone's chain state, then swaps in the level-2 gem mesh and material, applies the
    /// large scale, and destroys the temporary quad.
    /// </summary>
    public void ChangeToBigRunestone()
    {
        ResetRaycastOnThisRunestone();
        isBig = true;
        GameObject bigRSRech = CreateRect.Create(0.66f, CrashFever_Minigame.instance.runestoneMaterial, MaterialLib.lv2GemUV[(int)element]);

        mr.material = bigRSRech.GetComponent<MeshRenderer>().material;
        gameObject.GetComponent<MeshFilter>().mesh = bigRSRech.GetComponent<MeshFilter>().mesh;
        gameObject.transform.localScale = CrashFever_Minigame.largeRunestoneScale;
        destroyNumberOrder.text = string.Empty;
        destroyNumberOrder.Commit();
        Destroy(bigRSRech);
    }

    void Start()
    {
        isBig = false;
        isRaycasted = false;
    }

    void Update()
    {
        destroyNumberOrder.transform.rotation = Quaternion.Euler(0, 0, 360f - gameObject.transform.rotation.z);
    }
    /// <summary>
    /// Prepares the pop effect: it attaches a vibration and splits the mesh into a 2×2 grid of four
    /// pieces with the 35-alpha puzzle material. The pieces get random tilts, are parented to
    /// parentT so they survive the stone's Destroy, and stay hidden until Split.
    /// </summary>
    public void initSplitEffect(Transform parentT)
    {
        if (gameObject != null)
        {
            animateVibrate = gameObject.AddComponent<Animate_Vibrate>().init((GUILibObject.width * 0.03f), 4, 0.03f, -1f, AniEndAction.RECYCLE);
            Float4 uv = isBig ? MathLib.TransformUV(MaterialLib.lv2GemUV[(int)element]) : MathLib.TransformUV(MaterialLib.lv1GemUV[(int)element]);
            splittedPieces_T = ModifyMesh.Split(gameObject.transform, 2, 2, MaterialLib.puzzleAlpha35Mat, uv, -1f);

            for (int i = 0; i < 4; i++)
            {
                splittedPieces_T[i].localScale = isBig ? CrashFever_Minigame.largeRunestoneScale : CrashFever_Minigame.smallRunestoneScale;
                splittedPieces_T[i].eulerAngles = new Vector3(30 * Random.value, 30 * Random.value, 30 * Random.value);
                splittedPieces_T[i].parent = parentT;
                splittedPieces_GO[i] = splittedPieces_T[i].gameObject;
                splittedPieces_GO[i].SetActive(false);
                splittedPieces_Mesh[i] = splittedPieces_GO[i].GetComponent<MeshFilter>().mesh;
            }
            splitAnimate = AniLib.Animate2DExplodeInit(splittedPieces_T, 8f, 0.03f);
        }
    }

    /// <summary>
    /// Moves the four hidden pieces to the stone, shows them, and runs the explode animation from
    /// the per-frame event. CreateEnd destroys the pieces after 0.33 s.
    /// </summary>
    public void Split()
    {
        if (gameObject != null)
        {
            for (int j = 0; j < 4; j++)
            {
                splittedPieces_GO[j].transform.position = gameObject.transform.position;
                splittedPieces_GO[j].SetActive(true);
            }
            UpdateControl.myEvent += splitAnimate.UpdatePosition;

            splitAnimate.updateFunction += splitAnimate.UpdatePosition;
            splitAnimate.CreateEnd(0.33f, AniEndAction.DESTROY);
        }
    }
}
