/*
 * Scrolls four floor copies along -z behind a textured background and a dust overlay, slowing to a
 * stop before each battle. Create loads per-stage textures and builds the floors. MoveToNextPoint
 * hooks _UpdateMove into the shared per-frame event, which moves the floors, sends the nearest one
 * to the far end, and enters battle once the move time has passed and the speed reaches zero.
 */
using UnityEngine;

public class GodPalaceTerrain : RepeatTerrain {
	public Material bg_Mat;
	public Material[] model_Mat;
	public Transform dust;
	/// <summary>
	/// Z spacing between floor copies; it also puts the recycle threshold half a spacing past
	/// 3.2845.
	/// </summary>
	public float padding;

	public override void Create() {
		MyTerrain.myT=transform;
		MyTerrain.moveSpeed=5;
		MyTerrain.oMoveSpeed=MyTerrain.moveSpeed;
		
		LabyrinthCamera.thisCamera.farClipPlane=500;
		int stageNo = (int)(Game.runtimeData.currentFloor.stage.scene);
		
		GameObject go = SetBG(60,false,ResourcesManager.StageTextureLoader.Load(stageNo,"GodPalaceBG"), bg_Mat);
		go.transform.localPosition+=new Vector3(0,6.1f,0);
		
		model_Mat[0].SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stageNo,"GodPalaceModelText1"));
		model_Mat[1].SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(stageNo,"GodPalaceModelText2"));
		
		dust.GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex", ResourcesManager.StageTextureLoader.Load(8,"mask_T512_RGBA2"));
		dust.GetComponent<Renderer>().sharedMaterial.SetTexture("_Alpha", ResourcesManager.StageTextureLoader.Load(8,"dust_T512_RGBA2"));
		
		// Floor i starts at z = 3.2845 + padding·(i+1), so index 0 is nearest and index 3
		// farthest, which matches _highestFloorID = 3.
		floor_T=new Transform[4];
		_highestFloorID=3;
		for (int i=0; i<4; i++) {
			floor_T[i]=(Transform)Object.Instantiate(roadPrefab,new Vector3(-10,8,3.2845f+padding*(i+1)),Quaternion.Euler(0,180,0));
            floor_T[i].localScale = new Vector3(30, 30, 60);
			floor_T[i].name="floor";
			floor_T[i].parent=MyTerrain.myT;
		}
		
		
		GUI3DLib.changeDepth(49);
		Transform d = GUI3DLib.addGO(-.0005f, 0, 1.001f, .85f, (Transform)Instantiate(dust));
		d.position=GUILib.cameraPosToGUICameraPos(d.position);
		d.position=new Vector3(d.position.x,d.position.y, GUILib.getLayerZPos((int)GUI3DLib.Layer.Layer10));
		d.parent=MyTerrain.myT;
		d.localPosition-=new Vector3(1,0,0);
		d.localScale=new Vector3(.0137f, .0159f, .0012f);
		GUI3DLib.changeDepth(5);
	}
	
	/// <summary>
	/// Draws a copy of mat that uses tex as both main and alpha texture unless alphaTex is given,
	/// and sets the alpha to the given value when needTransparent is set; the result is raised by
	/// 110·depth/300, which is 22 units for depth 60.
	/// </summary>
	private GameObject SetBG(float depth,bool needTransparent , Texture2D tex , Material mat , Texture2D alphaTex=null , float alpha=0) {
		GUI3DLib.changeDepth(depth);
		Material m = new Material(mat);
		m.SetTexture("_MainTex",tex);
		m.SetTexture("_AlphaTex",alphaTex!=null ? alphaTex : tex);
		
		if (needTransparent) {
			mat.SetTexture("_MainTexTop",tex);
			mat.SetTexture("_AlphaTexTop",tex);
			
			m.color=new Color(1,1,1,alpha);
		}
		
		GUI3DLib.addPic(0,0,1,1,m,new Float4(0,0,1,1));
		JO.tmpT.parent=MyTerrain.myT;
		JO.tmpGO.layer=10;
		
		JO.tmpT.localScale=new Vector3(.935f,1.1f,1);
		JO.tmpT.localPosition+=new Vector3(0,110*depth/300,0);
		return JO.tmpGO;
	}
	
	/// <summary>
	/// Boss waves move at double speed, and oMoveSpeed is updated too so the slowdown in
	/// _UpdateMove scales with it; both branches reset _movedTime, which here counts elapsed move
	/// time.
	/// </summary>
	public override void MoveToNextPoint() {
		if (Labyrinth.instance.displayCurrentWaveIndex[Game.runtimeData.currentWaveIndex]==Labyrinth.instance.displayTotalWave) { // Boss WAVE
			
			MyTerrain.moveSpeed*=2;
			MyTerrain.oMoveSpeed=MyTerrain.moveSpeed;
			
            UpdateControl.myEvent += _UpdateMove;
			
			_movedTime=0;
		} else {
            UpdateControl.myEvent += _UpdateMove;

            _movedTime = 0;
		}
	}
	
	protected override void _UpdateMove() {
		_movedTime+=Time.deltaTime;
		// After timePerMove seconds the speed drops by oMoveSpeed per second, so it reaches zero
		// about one second later whatever the starting speed; the speed is then restored for the
		// next move.
		if (_movedTime>MyTerrain.timePerMove) { // Last move
			MyTerrain.moveSpeed-=MyTerrain.oMoveSpeed*Time.deltaTime;
			if (MyTerrain.moveSpeed<=0) {
				MyTerrain.moveSpeed=MyTerrain.oMoveSpeed;
                UpdateControl.myEvent -= _UpdateMove;
				
				Labyrinth.instance.EnterBattleZone(triggerByPlayer:true);
				return;
			}
		}
		
		
		for (int i=0; i<4; i++) {
            floor_T[i].position = new Vector3(floor_T[i].position.x, floor_T[i].position.y, floor_T[i].position.z - MyTerrain.moveSpeed * Time.deltaTime);
        }
				
		// When the nearest floor passes the threshold it jumps to one padding beyond the farthest,
		// and both ids step round in a cycle: lowest 0→1 makes highest 0, and lowest 3→0 makes
		// highest 3.
		if (floor_T[_lowestFloorID].position.z<3.2845f+padding/2f) {

            floor_T[_lowestFloorID].position = new Vector3(floor_T[_highestFloorID].position.x, floor_T[_highestFloorID].position.y, floor_T[_highestFloorID].position.z + padding);

            if (++_lowestFloorID == 4) _lowestFloorID = 0;
			if (_lowestFloorID==0) {
				_highestFloorID=3;
			} else {
				_highestFloorID=_lowestFloorID-1;
			}
		}
	}
}
