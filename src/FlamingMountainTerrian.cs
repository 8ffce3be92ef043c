/*
 * Builds a level from prefabs and per-stage textures, then animates the advance between waves.
 * Create lays out a chain of road pieces that ends in a stone, scatters stones on both sides and
 * records the camera-to-road direction. MoveToNextPoint then starts either MoveProcess, which hops
 * the road along a path toward the viewer with _UpdateMove running each frame, or MoveBoss, which
 * swaps the scenery for the boss backdrop. currentIndex, movePath, timePass and _movedTime are
 * shared by the coroutines and _UpdateMove, so Create must run before any move.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class FlamingMountainTerrian : RepeatTerrain {
    public GameObject bg_Prefab;
    public GameObject bgBoss_Prefab;
    public GameObject scene_Prefab;
    public GameObject road1_Prefab;
    public GameObject road2_Prefab;
    public GameObject road3_Prefab;
    public GameObject light_prefab;
    public GameObject smoke_prefab;

    public Material roadMat;
    public Material bgBattleMat;
    public Material bgBossMat;
    public Material floatingMat;
    public Material Fire1Mat;

    public GameObject[] randomStone_prefab;

    public Transform road_parent;
    public Transform prefab_parent;
    public Transform lookAt;

    /// <summary>
    /// Placed road pieces in walk order, ending with the stone; moves read entries currentIndex and
    /// currentIndex + 1, so both indices must exist.
    /// </summary>
    private List<Transform> _floor_T = new List<Transform>();

    private GameObject lightObj;
    private GameObject smokeObj;

    /// <summary>
    /// Index in _floor_T of the piece the view currently stands on; it advances only after a normal
    /// move has finished.
    /// </summary>
    private int currentIndex = 0;

    private Vector3 diff1to2;
    private Vector3 diff2to3;
    private Vector3 lastRoadPos;

    private Vector3 basicEuler;
    private Vector3 basicDir;

    /// <summary>
    /// Seconds into the current movePath segment; reset to 0 whenever movePath changes and advanced
    /// by _UpdateMove.
    /// </summary>
    private float timePass;//計時

    private Vector3[] movePath;

    /// <summary>
    /// Count of normal jumps so far; each jump target sinks 0.02 more than the last, so the fourth
    /// jump lands 0.06 lower.
    /// </summary>
    private int currentMovedTime = 0;

    private void Awake()
    {
        MyTerrain.instance = this;

        transform.position = Vector3.zero;
    }

    public override void Create () {
        MyTerrain.instance = this;
        
        MyTerrain.myT = transform;
        MyTerrain.moveSpeed = 5;

        _highestFloorID = 3;

        int stage = (int)Game.runtimeData.currentFloor.stage.scene;
        roadMat.SetTexture("_MainTex", Labyrinth.instance.road_Tex2D);
        bgBattleMat.SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "bgBattle"));
        bgBossMat.SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "bgBoss"));
        floatingMat.SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "floating"));
        Fire1Mat.SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stage, "Fire_V1_Particle"));

        // When resuming, the stored wave index is stepped back by one (never below 0) before the
        // boss check; if that wave is the boss wave, only the boss backdrop is built and the rest
        // of setup is skipped.
        if (RestoreGameplay.isRestoring)
        {
			int realWave = Game.runtimeData.currentWaveIndex;
			if (realWave>0){
				realWave--;
			}
            bool isBossWave = Labyrinth.instance.displayCurrentWaveIndex[realWave] == Labyrinth.instance.displayTotalWave;

            if (isBossWave)
            {
                CreateBossWave();
                return;
            }
        }

        GUI3DLib.changeDepth(200);
        GameObject bg = Object.Instantiate(bg_Prefab) as GameObject;
        bg.layer = 10;
        bg.transform.parent = MyTerrain.myT;
        bg.transform.localPosition = bg_Prefab.transform.localPosition;
        bg.name = "bg";

        GameObject bgBoss = Object.Instantiate(bgBoss_Prefab) as GameObject;
        bgBoss.layer = 10;
        bgBoss.transform.parent = MyTerrain.myT;
        bgBoss.transform.localPosition = bgBoss_Prefab.transform.localPosition;
        bgBoss.SetActive(false);
        bgBoss.name = "bgBoss";

        GameObject scene = Object.Instantiate(scene_Prefab) as GameObject;
        scene.layer = 10;
        scene.transform.parent = MyTerrain.myT;
        scene.transform.localPosition = Vector3.zero;
        scene.name = "scene";

        // Road spacing comes from the prefabs' own positions, so moving them in the prefabs
        // changes the gaps; the start height is fixed at 7.8.
        Vector3 startPos = road1_Prefab.transform.position;
        startPos.y = 7.8f;
        diff1to2 = road2_Prefab.transform.position - road1_Prefab.transform.position;
        diff2to3 = road3_Prefab.transform.position - road2_Prefab.transform.position;

        // One piece per remaining display wave plus one, and one more when starting fresh; total 5
        // with display index 2 gives 4, or 5 when not restoring, which is four roads followed by a
        // stone.
        int floorCount = Labyrinth.instance.displayTotalWave - Labyrinth.instance.displayCurrentWaveIndex[Game.runtimeData.currentWaveIndex] + 1;
        lastRoadPos = startPos;

        if(!RestoreGameplay.isRestoring)
            floorCount++;
        
        // Extra road2 piece placed one road2-to-road3 step behind the start; it is not added to
        // _floor_T, so index 0 is the first real road.
        Transform preRoad = GameObject.Instantiate(road2_Prefab).transform;
        preRoad.transform.parent = prefab_parent;
        preRoad.position = lastRoadPos - diff2to3;
        preRoad.name = "preRoad";

        // Roads alternate road1/road2, each followed by the matching prefab spacing; the last slot
        // gets a random stone at scale 4, and the gap before it is widened by 60% of the last
        // step. With floorCount 5, i = 3 is odd, so the stone sits 1.6 × diff2to3 past the fourth
        // road.
        for (int i = 0 ; i < floorCount; ++i) {
            if (i == floorCount - 1) {
                int rand = Random.Range(0, randomStone_prefab.Length);
                GameObject prefab = randomStone_prefab [rand];

                Transform tmp = GameObject.Instantiate(prefab).transform;
                tmp.transform.parent = prefab_parent;
                tmp.transform.position = lastRoadPos;
            
                tmp.transform.localScale = new Vector3(4, 4, 4);

                _floor_T.Add (tmp);
                break;
            }

            GameObject roadPrefab = i % 2 == 0 ? road1_Prefab : road2_Prefab;

            Transform road = Object.Instantiate(roadPrefab).transform;
            road.transform.parent = prefab_parent;
            road.position = lastRoadPos;
            road.name = "road" + i.ToString();

            _floor_T.Add (road);
            
            lastRoadPos += i % 2 == 0 ? diff1to2 : diff2to3;

            if (i == floorCount - 2) {
                lastRoadPos += i % 2 == 0 ? diff1to2 * 0.6f : diff2to3 * 0.6f;
            }
        }

        // Four scenery stones per floor alternate between the left (x -65..-45) and right (x
        // 45..65) sides and spread along z up to 35 units per floor, with a uniform scale of
        // 0.5..1; they are not tracked in _floor_T.
        for (int i = 0; i < floorCount * 4; ++i) {
            int rand = Random.Range(0, randomStone_prefab.Length);
            GameObject prefab = randomStone_prefab [rand];

            Transform tmp = GameObject.Instantiate(prefab).transform;
            tmp.transform.parent = prefab_parent;
            Vector3 position = new Vector3 ();
            position.x = i % 2 == 0 ? Random.Range(-65f, -45f) : Random.Range(45f, 65f);
            position.y = Random.Range(-20f, 70f);
            position.y = 0;
            position.z = Random.Range(-10f, 35 * floorCount);
            tmp.position = position;

            float scale = Random.Range(0.5f,1f);
            tmp.localScale = new Vector3(scale, scale, scale);
        }

        // Reference direction and angles from the camera to road_parent; _UpdateMove keeps
        // road_parent on this ray and cancels any angle drift against these values.
        basicDir = road_parent.transform.position - LabyrinthCamera.myT.position;
        basicDir.Normalize();
        basicEuler = Quaternion.LookRotation(basicDir, Vector3.up).eulerAngles;

        LabyrinthCamera.thisCamera.farClipPlane = 400;

        // Fog fades in between 100 and 350, ahead of the 400 far clip plane.
        RenderSettings.fog = true;
        RenderSettings.fogColor = new Color(127/255f, 100/255f, 87/255f, 1);
        RenderSettings.fogStartDistance = 100;
        RenderSettings.fogEndDistance = 350;

        // Light and smoke start hidden; the boss paths flash the light, and MoveProcess re-enables
        // the smoke at each landing.
        lightObj = Object.Instantiate(light_prefab) as GameObject;
        lightObj.transform.parent = transform;

        lightObj.transform.position = light_prefab.transform.position;
        lightObj.gameObject.SetActive(false);

        smokeObj = Object.Instantiate(smoke_prefab) as GameObject;
        smokeObj.transform.parent = transform;
        smokeObj.SetActive(false);
    }

    /// <summary>
    /// Used when resuming straight into the boss wave: only the boss backdrop is instantiated, left
    /// active under MyTerrain.myT.
    /// </summary>
    public void CreateBossWave()
    {
        GameObject bg = Object.Instantiate(bgBoss_Prefab) as GameObject;
        bg.layer = 10;
        bg.transform.parent = MyTerrain.myT;
        bg.transform.localPosition = bgBoss_Prefab.transform.localPosition;
    }

    public override void MoveToNextPoint()
    {
        // The boss wave is the one whose display index equals the total; it gets the backdrop swap
        // instead of a road jump.
        bool isBossWave = Labyrinth.instance.displayCurrentWaveIndex[Game.runtimeData.currentWaveIndex] == Labyrinth.instance.displayTotalWave;

        if (!isBossWave)
        {
            StartCoroutine(MoveProcess());
        }
        else
        {
            StartCoroutine(MoveBoss());
        }
    }

    /// <summary>
    /// Runs two path segments that _UpdateMove samples: a 0.5 s rise of one unit and back at the
    /// current spot, then a 2 s arc. The target is road_parent minus the offset from the current
    /// piece to the next, so the world shifts back one piece and the next piece lands where the
    /// current one was.
    /// </summary>
    public IEnumerator MovePath(bool isBoss = false)
    {
        Vector3 fromPos = road_parent.transform.position;

        Vector3 readyJumpPos = fromPos;
        readyJumpPos.y++;

        Vector3[] startJumpPath = {fromPos,readyJumpPos,readyJumpPos,readyJumpPos,fromPos};

        Vector3 diff = _floor_T [currentIndex + 1].transform.position - _floor_T [currentIndex].transform.position;
        Vector3 targetPos = road_parent.transform.position - diff;
        targetPos = new Vector3(targetPos.x,targetPos.y - currentMovedTime * 0.02f,targetPos.z);
        currentMovedTime++;

        // Arc control point midway between the ends, set at the target height plus half the rise;
        // going from y 0 to y -2 gives a mid height of -3.
        Vector3 mid = (fromPos + targetPos) / 2;
        mid.y = targetPos.y + (targetPos.y - fromPos.y) / 2;

        Vector3[] jumpPath = { fromPos,mid,targetPos};

        _movedTime = 0.5f;
        timePass = 0;
        movePath = startJumpPath;
        // _UpdateMove must already be subscribed by the caller; otherwise timePass stays 0 and
        // road_parent does not follow the path.
        yield return new WaitForSeconds(_movedTime);

        _movedTime = 2;
        timePass = 0;
        movePath = jumpPath;

        // For a boss move the light shows for one second of the arc, then the road, scene and
        // background are hidden and the boss backdrop shown; these lookups go by child name.
        if (isBoss)
        {
            lightObj.gameObject.SetActive(true);

            yield return new WaitForSeconds(1);

            transform.Find("RoadParent").gameObject.SetActive(false);
            transform.Find("scene").gameObject.SetActive(false);
            transform.Find("bg").gameObject.SetActive(false);
            transform.Find("bgBoss").gameObject.SetActive(true);
        }

        // Waits only for what is left of the 2 s arc, since the boss branch may already have used
        // a second of it.
        yield return new WaitForSeconds(_movedTime - timePass);
    }

    public IEnumerator MoveProcess()
    {
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.footStep), true, false);

        // Per-frame motion comes from the shared UpdateControl event for as long as the path runs.
        UpdateControl.myEvent += _UpdateMove;

        yield return MovePath();

        UpdateControl.myEvent -= _UpdateMove;

        // One more step after unsubscribing moves road_parent toward the path end; f is clamped at
        // 1.
        _UpdateMove();

        // Parenting prefab_parent to lookAt first keeps the pieces in place in the world while
        // road_parent is reset to lookAt's position and zero rotation; putting it back afterwards
        // folds the accumulated offset into prefab_parent.
        prefab_parent.parent = lookAt;
        road_parent.position = lookAt.position;
        road_parent.localRotation = Quaternion.identity;
        prefab_parent.parent = road_parent;

        LabyrinthCamera.parent.GetComponent<Animation> ().Play ();

        // Disabling and then enabling the smoke restarts it at the piece just reached.
        smokeObj.transform.position = _floor_T [currentIndex + 1].transform.position;
        smokeObj.gameObject.SetActive(false);
        smokeObj.gameObject.SetActive(true);

        // The battle starts 0.35 s after landing, and only then does currentIndex move to the
        // reached piece.
        yield return new WaitForSeconds(0.35f);

        Labyrinth.instance.EnterBattleZone(true);
        currentIndex++;
    }

    /// <summary>
    /// No road jump here: after a one-second light flash the scenery is swapped, the boss backdrop
    /// starts 220 up and tweens to its prefab position over 2.5 s, and the battle begins after 1 s
    /// while the tween is still running.
    /// </summary>
    public IEnumerator MoveBoss()
    {
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.footStep), true, false);

        lightObj.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);

        transform.Find("RoadParent").gameObject.SetActive(false);
        transform.Find("scene").gameObject.SetActive(false);
        transform.Find("bg").gameObject.SetActive(false);
        transform.Find("bgBoss").gameObject.SetActive(true);
        lightObj.gameObject.SetActive(false);

        Vector3 tempPosition = bgBoss_Prefab.transform.position;
        tempPosition.y = 220;
        transform.Find("bgBoss").position = tempPosition;

        tempPosition = bgBoss_Prefab.transform.position;
        iTween.MoveTo(transform.Find("bgBoss").gameObject, tempPosition, 2.5f);

        yield return new WaitForSeconds(1f);

        Labyrinth.instance.EnterBattleZone(true);
    }

    /// <summary>
    /// Samples movePath at the elapsed fraction; 1 s into the 2 s arc gives f = 0.5. The road is
    /// then turned back by however far the camera-to-road angle has drifted from basicEuler, and
    /// placed on the original basicDir ray at its current distance.
    /// </summary>
    protected override void _UpdateMove()
    {
        timePass += Time.deltaTime;

        float f = timePass / _movedTime;
        if (f > 1)
            f = 1;

        road_parent.position = iTween.PointOnPath(movePath, f);
        road_parent.rotation = Quaternion.identity;

        Vector3 dir = road_parent.transform.position - LabyrinthCamera.myT.position;
        Quaternion rot = Quaternion.LookRotation(dir, Vector3.up);
        Vector3 deltaEuler = rot.eulerAngles - basicEuler;
        road_parent.rotation *= Quaternion.Euler(-deltaEuler);

        road_parent.position = LabyrinthCamera.myT.position + basicDir * dir.magnitude;
    }

    /// <summary>
    /// Unsubscribes so the shared event does not call into a destroyed terrain.
    /// </summary>
    void OnDestroy()
    {
        UpdateControl.myEvent -= _UpdateMove;
    }
}
