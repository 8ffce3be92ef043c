/*
 * Builds and drives the zodiac stage scenery. Create picks background, temple and model textures
 * by the current scene, stacks four road floors under parent_GO, and prepares a hidden boss altar
 * and a light overlay; POPE_HALL also gets a rose-burst pool fed by enemy damage. MoveToNextPoint
 * plays either the normal move or, on the final displayed wave, the boss entry. The public fade
 * and end methods carry that entry: the light fades up, the temple replaces the floors, the light
 * fades down, and the battle zone is entered. State is shared through static MyTerrain fields and
 * Labyrinth's displayed wave index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZodiacTerrain : RepeatTerrain
{
    public Material bg_Mat;
    public Material[] model_Mat;
    public GameObject parent_GO;
    public Animation moveAnim;

    public float paddingZ;
    public float paddingY;

    public float fadeOutDuration;
    public float fadeInDuration;

    public Material roseMat;
    public Material roseBurstMat;
    public GameObject roseBurstPS;
    public Material light_Mat;
    /// <summary>
    /// Light overlay made in Create; hidden until the boss entry, with its alpha tweened by the
    /// fade methods.
    /// </summary>
    GameObject godLight;
    GameObject bg;
    GameObject bgBoss;
    SantuaryBattle sanctuaryBattle;
    /// <summary>
    /// Filled only for POPE_HALL; RoseBurst cycles through it.
    /// </summary>
    List<GameObject> roseBurstPool = new List<GameObject>();

    public override void Create()
    {
        // Set before SetBG runs, so both backgrounds are parented under this transform; moveSpeed
        // is also copied to oMoveSpeed.
        MyTerrain.myT = this.transform;
        MyTerrain.moveSpeed = 5;
        MyTerrain.oMoveSpeed = MyTerrain.moveSpeed;
        #region 设置远距离
        LabyrinthCamera.thisCamera.farClipPlane = 500;
        #endregion //设置远距离
        // Scene as an int, the stage key for every texture load below.
        int stage = (int)Game.runtimeData.currentFloor.stage.scene;

        #region 设置背景
        switch (Game.runtimeData.currentFloor.stage.scene)
        {
            case Stage.Scene.ZODIAC_NOON:
                bg = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacBG_NOON"), bg_Mat);
                bgBoss = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacTemple_NOON"), bg_Mat);
                model_Mat[0].SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "ZodiacModelTex_NOON"));
                break;
            case Stage.Scene.ZODIAC_EVENING:
                bg = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacBG_EVENING"), bg_Mat);
                bgBoss = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacTemple_EVENING"), bg_Mat);
                model_Mat[0].SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "ZodiacModelTex_EVENING"));
                break;
            case Stage.Scene.ZODIAC_NIGHT:
                bg = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacBG_NIGHT"), bg_Mat);
                bgBoss = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacTemple_NIGHT"), bg_Mat);
                model_Mat[0].SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "ZodiacModelTex_NIGHT"));
                break;
            case Stage.Scene.POPE_HALL:
                bg = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacBG_NIGHT"), bg_Mat);
                bgBoss = SetBG(120f, false, ResourcesManager.StageTextureLoader.Load(stage, "ZodiacTemple_SPECIAL"), bg_Mat);
                model_Mat[0].SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "ZodiacModelTex_NIGHT"));
                roseMat.SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "ZodiacRoseTex"));
                roseMat.SetTexture("_AlphaTex", ResourcesManager.StageTextureLoader.Load(stage, "ZodiacRoseTex_Alpha8"));
                roseBurstMat.SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "hanabira"));
                // Ten bursts, parented to this transform at a tenth scale and inactive until
                // RoseBurst uses them.
                for (int i = 0; i < 10; i++)
                {
                    roseBurstPool.Add(UnityEngine.Object.Instantiate(roseBurstPS));
                    roseBurstPool[i].transform.parent = MyTerrain.myT;
                    roseBurstPool[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    roseBurstPool[i].SetActive(false);
                }
                SkillInstance.alterToEnemyDamageAfterDefenceEvent += this.EnemyDamage;
                break;
        }
        #endregion // 设置背景
        // Lowers the temple 5 units below where SetBG placed it.
        bgBoss.transform.localPosition -= new Vector3(0, 5, 0);
        floor_T = new Transform[4];
        // Four floors, indices 0 to 3, so the highest is 3.
        _highestFloorID = 3;
        for (int i = 0; i < 4; i++)
        {
            // Floor i sits paddingY*(i+1) higher and paddingZ*(i+1) further along z; for i = 0, y
            // is 8.5 + paddingY and z is paddingZ - 4.2155.
            floor_T[i] = Instantiate(roadPrefab, new Vector3(-5, 8 + paddingY * (i + 1) + 0.5f, 3.2845f + paddingZ * (i + 1) - 7.5f), Quaternion.Euler(0, 180, 0));
            floor_T[i].localScale = new Vector3(100f, 100f, 100f);
            floor_T[i].name = "floor";
            // The chained assignment repoints MyTerrain.myT at parent_GO's transform, so later
            // parenting through it lands under parent_GO, while the backgrounds and rose pool made
            // earlier stay under this transform.
            floor_T[i].parent = MyTerrain.myT = parent_GO.transform;
        }

        if (Game.runtimeData.currentFloor.stage.scene == Stage.Scene.POPE_HALL)
        {
            for (int i = 0; i < floor_T.Length; i++)
            {
                floor_T[i].Find("ROSES").gameObject.SetActive(true);
            }
        }
        #region 准备Boss出场
        // The altar is set up now but stays inactive until MoveToNextPoint reaches the final
        // displayed wave.
        GameObject sb = UnityEngine.Object.Instantiate(Resources.Load("SanctuaryBattlePrefab"), new Vector3(2.05f, -1.77972f, -16.44449f), Quaternion.identity) as GameObject; //boss祭坛
        sanctuaryBattle = sb.GetComponent<SantuaryBattle>();
        sanctuaryBattle.Setup();
        sanctuaryBattle.gameObject.SetActive(false);
        // Drawn at depth 0.05, far below the backgrounds' 120, then kept hidden at ten times scale
        // on layer 10.
        GUI3DLib.changeDepth(0.05f);
        GUI3DLib.addPic(0, 0, 1, 1, light_Mat, new Float4(0, 0, 1, 1));
        JO.tmpT.parent = this.transform;
        JO.tmpGO.layer = 10;
        JO.tmpGO.SetActive(false);
        JO.tmpT.localScale = new Vector3(10, 10, 10);
        godLight = JO.tmpGO;
        #endregion // 准备Boss出场

        // Arriving on or past the final displayed wave skips the entry sequence: the temple shows
        // at once and the floors are hidden.
        if (Labyrinth.instance.displayCurrentWaveIndex[Game.runtimeData.currentWaveIndex] >= Labyrinth.instance.displayTotalWave)
        {
            bg.SetActive(false);
            bgBoss.SetActive(true);
            parent_GO.SetActive(false);
        }
        GUI3DLib.changeDepth(5f);
    }

    /// <summary>
    /// Clones mat so each background keeps its own textures, draws it at the given depth and
    /// returns the object left in JO.tmpGO under MyTerrain.myT; alphaTex falls back to tex.
    /// </summary>
    GameObject SetBG(float depth, bool needTransparent, Texture2D tex, Material mat, Texture2D alphaTex = null, float alpha = 0)
    {
        GUI3DLib.changeDepth(depth);
        Material _mat = new Material(mat);
        _mat.SetTexture("_MainTex", tex);
        _mat.SetTexture("_AlphaTex", alphaTex != null ? alphaTex : tex);
        // Create, the only caller, always passes false, so this branch does not run.
        if (needTransparent)
        {
            mat.SetTexture("_MainTexTop", tex);
            mat.SetTexture("_AlphaTexTop", tex);
            _mat.color = new Color(1f, 1f, 1f, alpha);
        }
        GUI3DLib.addPic(0, 0, 1, 1, _mat, new Float4(0, 0, 1, 1));
        JO.tmpT.parent = MyTerrain.myT;
        JO.tmpGO.layer = 10;
        JO.tmpT.localScale = new Vector3(1, 1.35f, 1);
        // The offset scales with depth: 120 gives (2.3, 41.7, 0), 60 gives (1.15, 20.85, 0).
        JO.tmpT.localPosition += new Vector3(2.3f * depth / 120f, 41.7f * depth / 120f, 0);
        return JO.tmpGO;
    }

    public override void MoveToNextPoint()
    {
        // Boss entry: the light is shown with alpha zeroed so it can fade up, the warning effect
        // hides, and the altar is activated and animated.
        if (Labyrinth.instance.displayCurrentWaveIndex[Game.runtimeData.currentWaveIndex] == Labyrinth.instance.displayTotalWave)
        {
            moveAnim.Play("ZodiacEnterBossAnim");
            godLight.SetActive(true);
            light_Mat.color = new Color(light_Mat.color.r, light_Mat.color.g, light_Mat.color.b, 0);
            Labyrinth.instance.warningEffect.SetActive(false);
            sanctuaryBattle.gameObject.SetActive(true);
            sanctuaryBattle.StartAnim();
        }
        else
        {
            moveAnim.Play("ZodiacMoveAnim");
        }
    }

    public void DelayFunc()
    {
        // Puts bg under parent_GO so it is hidden with the floors when StartFadeIn deactivates
        // parent_GO.
        bg.transform.parent = parent_GO.transform;
    }

    public void StartFadeOut()
    {
        // Raises the light's alpha to 1 with a cubic ease-in, covering the scene before the swap
        // in StartFadeIn.
        iTween.ColorTo(godLight, iTween.Hash("a", 1f, "time", fadeOutDuration, "easeType", iTween.EaseType.easeInCubic));
    }

    public void StartFadeIn()
    {
        // Shows the temple and hides parent_GO, taking bg with it if DelayFunc ran, then fades the
        // light back to 0.
        bgBoss.SetActive(true);
        parent_GO.SetActive(false);
        iTween.ColorTo(godLight, iTween.Hash("a", 0f, "time", fadeInDuration, "easeType", iTween.EaseType.easeInOutQuad));
    }

    public void AnimationEnd()
    {
        Labyrinth.instance.EnterBattleZone(true);
    }

    /// <summary>
    /// Subscribed only for POPE_HALL and leaves damage unchanged; outside tests and before the
    /// final displayed wave it bursts roses at the enemy's shadow, 0.5 up and 1.5 toward negative
    /// z.
    /// </summary>
    public void EnemyDamage(PlayerMonsterInstance attacker, ref float damage, ref float oldDamage, int element, EnemyInstance enemyInstance, bool isTesting, int attackType)
    {
        if (!isTesting)
        {
            if (Labyrinth.instance.displayCurrentWaveIndex[Game.runtimeData.currentWaveIndex] < Labyrinth.instance.displayTotalWave)
                RoseBurst(enemyInstance.shadowGO.transform.position + new Vector3(0, 0.5f, -1.5f));
        }
    }

    void RoseBurst(Vector3 pos)
    {
        // Takes the front object and moves it to the back, so with ten objects the eleventh burst
        // reuses the first.
        GameObject go = roseBurstPool[0];
        roseBurstPool.RemoveAt(0);
        roseBurstPool.Add(go);
        go.transform.position = pos;
        // Turning it off then on re-runs its enable even when it is still active.
        go.SetActive(false);
        go.SetActive(true);
    }

    void OnDestroy()
    {
        // Removing a handler that was never added, as in scenes other than POPE_HALL, leaves the
        // event unchanged.
        SkillInstance.alterToEnemyDamageAfterDefenceEvent -= this.EnemyDamage;
    }
}
