/*
 * Runs a scripted gameplay tutorial as a step machine: showTutorial performs the block for the
 * current step value, and later blocks undo the masks, arrows, flashes and event hooks that
 * earlier blocks set up. Steps advance through timed NextStep coroutines started on
 * CoroutineControl, through SkillInstance events and per-frame UpdateControl.myEvent handlers, or
 * directly in _CheckIfEnemyTapped. The opening step forces the 30-gem board layout, fixed drops
 * and a skill cooldown, so the scripted moves and battles have predictable results. Handlers
 * hooked in one step are unhooked in a later step or by themselves, so the step order must be
 * kept.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialGameplay : NewTutorial {
	public GameObject demoWordGO;
	public GameObject demoWordInstanceGO;
	public GameObject demoWordBackgroundGO;
	public GameObject demoWordBackgroundInstanceGO;
	
	/// <summary>
	/// Toggle state for _ChangeHPBar; because it starts false, the first toggle after step 6
	/// switches to the heart sprites.
	/// </summary>
	private bool _isHPBar = false;
	/// <summary>
	/// Seconds accumulated since the last HP bar sprite swap.
	/// </summary>
	private float _timePassed = 0f;
	
	/// <summary>
	/// Phase flag for SecondUpdate: true while the finger moves down, false once it moves right.
	/// </summary>
	private bool firstPart = true;
	void Awake()
	{
		MyAwake();
		step = 0;
		// Dialog keys in the order the tutorial uses them; their text lives outside this class.
		helpStrings = new string[] {"TUTORIAL_4",
			"TUTORIAL_8", "TUTORIAL_7","TUTORIAL_9","TUTORIAL_10", "TUTORIAL_11","TUTORIAL_12",
										"TUTORIAL_17","TUTORIAL_18","TUTORIAL_38",
										"TUTORIAL_20","TUTORIAL_21","TUTORIAL_22", "TUTORIAL_39",
										"TUTORIAL_25","TUTORIAL_40","TUTORIAL_41", "TUTORIAL_42",
										"TUTORIAL_43","TUTORIAL_63", "TUTORIAL_55","TUTORIAL_56", "TUTORIAL_57"
			};
	}
	
	
	public override void showTutorial()
	{
		switch(step)
		{
		// Step 0 locks the board: fixed drops on, all 30 gems set from a literal layout, and the
		// first active skill of every player monster given a current and total cooldown of 5.
		case 0:
			// RemoveMask unhooks itself, so it runs only on the first exit from gameplay.
			SkillInstance.exitGameplayEvent+=RemoveMask;
			Puzzle.protectedInstance.useFixedDrop = true;
			// Has exactly 30 entries, one per board gem index 0 to 29, matching the 6 by 5 board
			// used in step 36.
			int[] boardElements = new int[]{1,2,3,2,3,2,3,2,3,1,3,2,3,1,2,1,2,1,1,3,2,4,5,2,6,6,3,6,1,2};
			for(int i=0; i<boardElements.Length; i++)
				Puzzle.protectedInstance.puzzleGems[i].element = boardElements[i];
		
			for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			{
				Labyrinth.LevelPlayerMonster[i].mData.overrideActiveSkillCD[0] =
				Labyrinth.LevelPlayerMonster[i].mData.overrideActiveSkillTotalCD[0] = 5;
			}
				
			UpdatePuzzleAppearance();
			// Steps 1, 18, 33, 38 and 42 unhook this same handler first, so each hook fires for a
			// single battle-zone entry.
			SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;
			
			break;
			
		case 1:
			SkillInstance.enterBattleZoneEvent -= _ShowTutorialNextBattle;
			// NextStep runs on CoroutineControl rather than on this component, so
			// StopAllCoroutines in step 5 and disabling this component do not cancel pending step
			// advances.
			CoroutineControl.instance.StartCoroutine(NextStep(0.1f, false));
			break;
		
		case 2:
			
			ShowDialog();
			break;
			
		case 3:
			ShowDialog();
			
			Renderer[] monsterRenderers = new Renderer[Labyrinth.LevelPlayerMonster.Count];
			for(int i = 0; i < monsterRenderers.Length; i++)
				monsterRenderers[i] = Labyrinth.LevelPlayerMonster[i].playerMonsterR;
			
			// Every player monster flashes together, using a specific shader.
			Flash3(monsterRenderers, true, 0.5f, ShaderLib.instance.Tex2WithAlphaMapWithLerpShape);
			
			
			break;
			
		case 4:
			UnFlash3();
			DestroyObjects(false);
			
			//mask off the top
			Tutorial.maskGO = GUILib.DrawMask (0, 0.44444f + 0.1f/GUILibObject.height, 1f, 0.55556f, 0.1f).gameObject;
			
			ShowDialog();
			// Started on this component, so the StopAllCoroutines call in step 5 ends the endless
			// row sweep.
			StartCoroutine(FlashPuzzle());
			break;
			
		case 5:
			// Stops FlashPuzzle; the loop below then ends any remaining colour animation and puts
			// every gem back on the shared puzzle material.
			StopAllCoroutines();
			for(int i = 0; i < 30; i++)
			{
				Animate_Color aniC = Puzzle.protectedInstance.puzzleGems[i].myGO.GetComponent<Animate_Color>();
				if(aniC != null)
					aniC.endBehaviour();
				Puzzle.protectedInstance.puzzleGems[i].myR.sharedMaterial = MaterialLib.puzzleMat;
			}
						
			DestroyObjects(false);
			MaterialLib.puzzleMat.shader = ShaderLib.normalShader;
			
			ShowDialog();
			this.Flash(Labyrinth.BattleZoneEnemy[0].myR);
			
			Arrow arrow5 = Arrow.Create(new Vector3(Labyrinth.enemyButtonT[0].position.x, Labyrinth.enemyButtonT[0].position.y - 0.26f, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem)), Arrow.direction.UP, 0);
			arrowT = arrow5.transform;
			arrow5.sprite.color = Color.white;
			arrow5.PlaySmallAnimation();
		
			// Arrows are created and then rescaled by hand; each arrow step sets its own scale.
			arrowT.localScale = new Vector3(0.003125f, 0.003125f, 0.003125f);
			GUILibObject.currentGUILayer = 11;
			break;
			
		case 6:
			MaterialLib.puzzleMat.shader = ShaderLib.normalShader;
			DestroyObjects(false);
			UnFlash();
			
			ShowDialog();
			// Sets the hourglass pair first; _ChangeHPBar then alternates it with the heart pair
			// until step 7.
			Labyrinth.newHPBar.ChangeDecorSprite("HpBar-Decor-HourGlass");
			Labyrinth.newHPBar.ChangeHpSprite("HpBar-Counter-Full");
			
			Arrow arrow6 = Arrow.Create(Labyrinth.playerDamageDisplayHandler.myT.position+new Vector3(0f, -0.28f, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem)), Arrow.direction.UP, 0);
			arrow6.PlaySmallAnimation();
		
			arrowT = arrow6.transform;
			arrowT.localScale = new Vector3(0.00625f, 0.00625f, 0.00625f);
			
			UpdateControl.myEvent+=_ChangeHPBar;
			
			break;
			
		case 7:
			DestroyObjects(false);
			
			//mask off the top
			Tutorial.maskGO = GUILib.DrawMask (0, 0.44444f+0.1f/GUILibObject.height, 1f, 0.55556f, 0.1f).gameObject;
			
			ShowDialog();
			// Unhooking before the sprite calls leaves the bar fixed on the heart pair, whatever
			// state the toggle was in.
			UpdateControl.myEvent -= _ChangeHPBar;
			Labyrinth.newHPBar.ChangeDecorSprite("HpBar-Decor-Heart");
			Labyrinth.newHPBar.ChangeHpSprite("HpBar-SelfHp-Full");
			
			break;
			
		case 8:
			ShowDialog();
			
			// Reading Renderer.material gives gem 0 its own material instance; gems 1 to 4 are
			// then pointed at that instance, so these five share a material apart from the rest of
			// the board.
			Puzzle.protectedInstance.puzzleGems[0].myR.material = Puzzle.protectedInstance.puzzleGems[0].myR.material;
			Puzzle.protectedInstance.puzzleGems[1].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[0].myR.sharedMaterial;
			Puzzle.protectedInstance.puzzleGems[2].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[0].myR.sharedMaterial;
			Puzzle.protectedInstance.puzzleGems[3].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[0].myR.sharedMaterial;
			Puzzle.protectedInstance.puzzleGems[4].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[0].myR.sharedMaterial;
			
			this.Flash(Puzzle.protectedInstance.puzzleGems[0].myR);
			
			break;
			
		case 9:
			UnFlash();
			
			// Reading material on gem 5 creates or returns its own instance, and gems 0 to 4 are
			// moved onto it; setting the normal shader on that shared instance then affects all
			// six.
			Puzzle.protectedInstance.puzzleGems[0].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[5].myR.material;
			Puzzle.protectedInstance.puzzleGems[1].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[5].myR.material;
			Puzzle.protectedInstance.puzzleGems[2].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[5].myR.material;
			Puzzle.protectedInstance.puzzleGems[3].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[5].myR.material;
			Puzzle.protectedInstance.puzzleGems[4].myR.sharedMaterial = Puzzle.protectedInstance.puzzleGems[5].myR.material;
			
			Puzzle.protectedInstance.puzzleGems[5].myR.sharedMaterial.shader = ShaderLib.normalShader;
			ShowDialog();
			break;
			
		case 10:
			MaterialLib.puzzleMat.shader = ShaderLib.normalShader;
			// Any existing mask is destroyed before a new one is drawn, so only one mask object
			// exists at a time.
			DestroyObjects(true);
			Tutorial.maskGO = GUILib.DrawMask (0, 0.44444f+0.1f/GUILibObject.height, 1f, 0.55556f, 0.1f).gameObject;
			CoroutineControl.instance.StartCoroutine(NextStep(0.2f, false));
			break;
		
		case 11:
			AddDemoWord();
			setTargetGem(14, 13, true);
			
			// The mask from step 10 is replaced instead of left alongside a second one.
			Destroy(Tutorial.maskGO);
			Tutorial.maskGO = GUILib.DrawMask (0, 0.44444f+0.1f/GUILibObject.height, 1f, 0.55556f, 0.1f).gameObject;
			
			CreateArrow(13, Arrow.direction.LEFT, 2);
			
			CoroutineControl.instance.StartCoroutine(NextStep(hintAppearTime, false));
			
			break;
			
		case 12:
			AddAnimationFinger(14);			
			CoroutineControl.instance.StartCoroutine(NextStep(0.3f, false));
			break;
			
		case 13:
			Puzzle.instance.FakeButtonDownFunctionFromTutorial();
			
			// The dragged fake gem is placed one unit behind the finger on z and moved with it
			// every frame by FirstUpdate.
			Puzzle.fakeCurrentGem.enabled = false;
			Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0, 0, 1f);
			UpdateControl.myEvent += FirstUpdate;
			
			// Slows the scripted drag demo; step 14 restores normal speed.
			Time.timeScale = 0.7f;
			
			break;
			
		case 14:
			DestroyObjects(true);
			Tutorial.maskGO = GUILib.DrawMask (0, 0.44444f+0.1f/GUILibObject.height, 1f, 0.55556f, 0.1f).gameObject;

			Time.timeScale = 1f;
			// Highlights gems 1, 7 and 13, which lie one board width of 6 apart, so they form a
			// vertical column.
			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[1].myR,
				Puzzle.protectedInstance.puzzleGems[7].myR,
				Puzzle.protectedInstance.puzzleGems[13].myR
			}, true, 0.5f);
			CoroutineControl.instance.StartCoroutine(NextStep(1f, false));
			
			break;
			
		case 15:
			UnFlash3();
			
			// Ends the fake input demo; gem elements are then restored from puzzleAniSaveElement
			// so the board is as it was before the demo.
			fakingInput = false;
			
			for(int i=0;i<30;i++)
			{
				Puzzle.protectedInstance.puzzleGems[i].myR.sharedMaterial = MaterialLib.puzzleMat;
				Puzzle.protectedInstance.puzzleGems[i].changeElement(puzzleAniSaveElement[i], 128);
			}
			
			ShowDialog();
			
			break;
			
		case 16:
			
			Puzzle.protectedData.fixedDropArray.Set(new int[]{5,5,4});
			Destroy (demoWordInstanceGO);
			
			setTargetGem(14, 13, true);
			
			CreateArrow(13, Arrow.direction.LEFT, 2);
			
			// Disabling the block mask lets the player make the move; step 17 enables it again.
			GUILibObject.blockControlMaskC.enabled = false;
			
			break;
			
		case 17:
			DestroyObjects(true);
			GUILibObject.blockControlMaskC.enabled = true;
			SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;
			break;
			
		case 18:
			SkillInstance.enterBattleZoneEvent -= _ShowTutorialNextBattle;
			ShowDialog();
			break;
			
		case 19:
			Owl.instance.Kill();
			GUILibObject.blockControlMaskC.enabled = false;
			GUILibObject.currentGUILayer = 11;
			
			Tutorial.maskGO = GUILib.DrawMask (0.45f, 0.11f, 0.1f, 0.18f, 0.1f).gameObject;
			
			UpdateControl.myEvent+=_CheckIfEnemyTapped;
			
			// Targets the middle enemy: FloorToInt(Count/2f) gives index 1 for 3 enemies and 2 for
			// 4.
			Arrow arrow19 = Arrow.Create(Labyrinth.enemyButtonT[Mathf.FloorToInt(Labyrinth.BattleZoneEnemy.Count/2f)].position + new Vector3(0f, -0.3f, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem)-1f), Arrow.direction.UP, 0);
			arrow19.PlaySmallAnimation();
		
			arrowT = arrow19.transform;
			arrowT.localScale = new Vector3(0.004166667f, 0.004166667f, 0.004166667f);
			break;
			
		case 20:
			GUILibObject.blockControlMaskC.enabled = true;
			DestroyObjects(false);
			
			ShowDialog();
			
			Arrow arrow20 = Arrow.Create(new Vector3(Labyrinth.BattleZoneEnemy[0].roundLeft_JText.myT.position.x + 0.05f, Labyrinth.BattleZoneEnemy[0].roundLeft_JText.myT.position.y - 0.12f, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem)), Arrow.direction.UP, 0);
			
			Tutorial.maskGO = GUILib.DrawMask (0.3155f, 0.088f, 0.106f, 0.067f, 0.1f).gameObject;
			
			arrowT = arrow20.transform;
			arrowT.localScale = new Vector3(0.003125f, 0.003125f, 0.003125f);
			arrow20.sprite.color = Color.white;
			arrow20.PlaySmallAnimation();
			
			break;
			
		case 21:
			DestroyObjects(false);
			
			ShowDialog();
			break;
			
		case 22:
			ShowDialog();
			break;
		
		case 23:
			ShowDialog();
			// The prediction is computed while the middle enemy has 1e9 HP; only afterwards is its
			// HP set to 1, so the prediction never sees the low value. Swapping the order would
			// change the prediction.
			Labyrinth.BattleZoneEnemy[Mathf.FloorToInt(Labyrinth.BattleZoneEnemy.Count/2f)].mData.mCurrentHP = 1000000000f;
			Labyrinth.InitBattleZoneEnemyPredict();
			Labyrinth.BattleZoneEnemy[Mathf.FloorToInt(Labyrinth.BattleZoneEnemy.Count/2f)].mData.mCurrentHP = 1f;
			
			// Every enemy button collider is turned off, so taps on enemies are ignored from here
			// on.
			for(int i=0;i<Labyrinth.BattleZoneEnemy.Count;i++)
				Labyrinth.enemyButtonT[i].GetComponent<Collider>().enabled = false;
			break;

		case 24:
			Puzzle.protectedData.fixedDropArray.Set(new int[]{2,5,2});
			
			setTargetGem(26, 14, true);
			
			CreateArrow(20, Arrow.direction.UP, 3);
			
			GUILibObject.blockControlMaskC.enabled = false;
			
			break;
			
		case 25:
			// Clears the movement restriction, so after this step any gem may be moved.
			canOnlyMoveThisGem = null;
			GUILibObject.blockControlMaskC.enabled = true;
			DestroyObjects(true);
			
			CoroutineControl.instance.StartCoroutine(NextStep(3f, false));
			break;
			
		case 26:
			ShowDialog();
			
			Puzzle.protectedData.fixedDropArray.Set(new int[]{1,3,3});
			UpdateRetryDialog("TUTORIAL_65");
			
			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[24].myR,
				Puzzle.protectedInstance.puzzleGems[25].myR,
				Puzzle.protectedInstance.puzzleGems[27].myR
			}, true, 0.5f);
			break;
		
		case 27:
			UnFlash3();
			DestroyObjects(true);
			// Resets timeBarStarted before the player's move, as step 36 also does.
			Puzzle.protectedData.timeBarStarted = false;
			
			setTargetGem(27, 26, true);
					
			CreateArrow(26, Arrow.direction.LEFT, 2);
			
			GUILibObject.blockControlMaskC.enabled = false;
			
			break;
			
		case 28:
			GUILibObject.blockControlMaskC.enabled = true;
			DestroyObjects(true);
			UpdateRetryDialog("TUTORIAL_62");
			CoroutineControl.instance.StartCoroutine(NextStep(1.2f, false));
			break;
			
		case 29:
			DestroyObjects(true);
			ShowDialog();
			break;
			
		case 30:
			ShowDialog();
			break;
			
		case 31:
			Puzzle.protectedData.fixedDropArray.Set(new int[]{2,3,5,5});
			
			DestroyObjects(true);
			
			setTargetGem(16, 17, true);
				
			CreateArrow(16, Arrow.direction.RIGHT, 2);
			
			GUILibObject.blockControlMaskC.enabled = false;
			break;
			
		case 32:
			
			DestroyObjects(true);
		
			GUILibObject.blockControlMaskC.enabled = true;
			SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;
			break;
			
		case 33:
			
			SkillInstance.enterBattleZoneEvent -= _ShowTutorialNextBattle;
			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[5].myR
			}, true, 0.5f);
			
			ShowDialog();
			break;
			
		case 34:
			ShowDialog();
			break;
		
		case 35:
			UnFlash3();
			ShowDialog();
			break;
			
		case 36:
			
			Puzzle.protectedData.timeBarStarted = false;
			Puzzle.protectedInstance.useFixedDrop = false;
			
			setTargetGem(3, 17, true);

			// Sets the tutorial region to the whole 6 by 5 board, starting at the origin.
			Tutorial.startX = 0; Tutorial.startY = 0; Tutorial.xWidth = 6; Tutorial.yWidth = 5;
			Destroy(Tutorial.maskGO);
			Tutorial.maskGO = null;
			CreateArrow(10, Arrow.direction.UP, 7);
			// Mirroring the sprite vertically and rotating it 180 degrees leaves the arrow facing
			// the other way.
			arrowT.GetComponent<Arrow>().sprite.scale = new Vector3(1,-1,1);
			arrowT.eulerAngles = new Vector3(0,0,180);
			
			DrawNewPuzzleMaskConcave(0, 0, 6, 5, 3, 0, 3, 3);
			DrawNewPuzzleMaskConvex(4, 0, 2, 2, 6);
			
			// Only these five gem indices can be moved, which limits the player to the path around
			// gem 3, 9, 15, 16 and 17.
			canOnlyMoveThisGem = new int[]{3,9,15,16,17};
			
			GUILibObject.blockControlMaskC.enabled = false;
			break;

		case 37:
			DestroyObjects(true);
		
			GUILibObject.blockControlMaskC.enabled = true;
			SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;
			
			break;
			
		case 38:
			
			SkillInstance.enterBattleZoneEvent -= _ShowTutorialNextBattle;
			
			ShowDialog();
			
			// The mask height scales with widthToHeight, so a ratio of 1.5 gives a height of 0.25.
			Tutorial.maskGO = GUILib.DrawMask (0.0f, 0.294f, 1f, (1f/6f)*GUILibObject.widthToHeight, 0.1f).gameObject;
			
			break;
		 
		case 39:
			DestroyObjects(false);
			
			ShowDialog();
			Tutorial.maskGO = GUILib.DrawMask (0.0f, 0.294f, 1f/6f, (1f/6f)*GUILibObject.widthToHeight, 0.1f).gameObject;
			Arrow arrow39 = Arrow.Create(new Vector3(Labyrinth.LevelPlayerMonster[0].myT.position.x, Labyrinth.LevelPlayerMonster[0].myT.position.y - 0.15f, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem)-1f), Arrow.direction.UP, 0);
			arrowT = arrow39.transform;
			arrow39.PlaySmallAnimation();
			
			arrowT.localScale = new Vector3(0.003125f, 0.003125f, 0.003125f);
			break;
			
		case 40:
			Owl.instance.Kill();
			GUILibObject.blockControlMaskC.enabled = false;			
			// Any skill use now advances the tutorial; step 41 unhooks it so later skill uses do
			// not skip steps.
			SkillInstance.useSkillEvent+=NextStep;
			break;
			
		case 41:
			
			SkillInstance.useSkillEvent-=NextStep;
			DestroyObjects(true);

			GUILibObject.blockControlMaskC.enabled = true;
			tutorNum = 3;
			SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;
			break;
			
		case 42:
			SkillInstance.enterBattleZoneEvent -= _ShowTutorialNextBattle;
			ShowDialog();	
			break;
		
		case 43:
			DestroyObjects(true);
			// Final step: cleanup, then control returns to the normal puzzle.
			passControlToPuzzle ();
			break;
		}
	}
	
	/// <summary>
	/// Called every frame from step 6 to step 7. It swaps the HP bar sprites once more than 0.5
	/// seconds have built up; at 60 frames per second that is about every 31 frames (31 × 0.0167 ≈
	/// 0.52).
	/// </summary>
	private void _ChangeHPBar()
	{
		_timePassed+=Time.deltaTime;
		if(_timePassed > 0.5f)
		{
			_timePassed = 0f;
			if(_isHPBar)
			{
				Labyrinth.newHPBar.ChangeDecorSprite("HpBar-Decor-HourGlass");
				Labyrinth.newHPBar.ChangeHpSprite("HpBar-Counter-Full");
			}
			else
			{
				Labyrinth.newHPBar.ChangeDecorSprite("HpBar-Decor-Heart");
				Labyrinth.newHPBar.ChangeHpSprite("HpBar-SelfHp-Full");
			}
			_isHPBar = !_isHPBar;
		}
	}
	
	/// <summary>
	/// Per-frame handler hooked in step 13. It moves the fake finger and gem left at 2 world units
	/// per second until x reaches left + puzzleWorldWidth × hintAppearTime. It then hides the
	/// fakes, snaps all 30 gems back to their stored positions, ends both time bars, unhooks itself
	/// and advances.
	/// </summary>
	private void FirstUpdate()
	{
		if(fakeFingerT.position.x > (GUILibObject.left + Puzzle.puzzleWorldWidth*hintAppearTime))
		{
			fakeFingerT.position = fakeFingerT.position + new Vector3(-2f*Time.deltaTime, 0, 0);
			Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0, 0, 1f);
		}
		else
		{
			Puzzle.fakeCurrentGem.myR.enabled = false;
			fakeFingerT.GetComponent<Renderer>().enabled = false;
			Puzzle.gemAnimationFake1.myR.enabled = false;
			// Disables this component's own updates only; the per-frame work runs through
			// UpdateControl.myEvent, which is unhooked below.
			this.enabled = false;
			
			for(int i = 0; i < 30; i++)
			{
				Puzzle.protectedInstance.puzzleGems[i].myT.position = PuzzleGem.positions[i];
				Puzzle.protectedInstance.puzzleGems[i].myR.enabled=true;
			}
			
			Puzzle.timeBar.end();
			Puzzle.EndNewTimeBar();
			Labyrinth.instance.UnDisplayAttackHint();
			// Unhooked before NextStep, so advancing the step cannot leave this handler running
			// another frame.
			UpdateControl.myEvent -= FirstUpdate;
			NextStep();
		}
	}
	
	/// <summary>
	/// Two-phase version of FirstUpdate: the finger moves down at 2 units per second to a fixed y,
	/// snaps exactly onto it, resets numGemMoved, then moves right until it reaches rightPos. The
	/// end-of-drag cleanup then matches FirstUpdate.
	/// </summary>
	private void SecondUpdate()
	{
		if(firstPart)
		{
			if(fakeFingerT.position.y > (GUILibObject.bottom + Puzzle.puzzleWorldWidth*hintAppearTime))
			{
				fakeFingerT.position = fakeFingerT.position + new Vector3(0, -2f*Time.deltaTime, 0);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0, 0, 1f);
			}
			else
			{
				firstPart = false;
				// Snapping removes any overshoot from the last frame's step, so the rightward pass
				// starts on an exact row height.
				fakeFingerT.position = new Vector3(fakeFingerT.position.x, (GUILibObject.bottom + Puzzle.puzzleWorldWidth*hintAppearTime), fakeFingerT.position.z);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0, 0, 1f);
				numGemMoved = 0;
			}
		}
		else
		{
			if(fakeFingerT.position.x < rightPos)
			{
				fakeFingerT.position = fakeFingerT.position + new Vector3(2f*Time.deltaTime, 0, 0);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0, 0, 1f);
			}
			else
			{
				Puzzle.fakeCurrentGem.myR.enabled = false;
				fakeFingerT.GetComponent<Renderer>().enabled = false;
				Puzzle.gemAnimationFake1.myR.enabled = false;
				this.enabled = false;

				for(int i = 0; i < 30; i++)
				{
					Puzzle.protectedInstance.puzzleGems[i].myT.position = PuzzleGem.positions[i];
					Puzzle.protectedInstance.puzzleGems[i].myR.enabled=true;
				}
				
				Puzzle.EndNewTimeBar();
				Labyrinth.instance.UnDisplayAttackHint();
				Puzzle.timeBar.end();
				UpdateControl.myEvent -= SecondUpdate;
				NextStep();
			}
		}
	}
	
	/// <summary>
	/// Ignores the incoming damage and magicBall and writes 80% of the player's max HP, so a max HP
	/// of 500 gives 400.
	/// </summary>
	void ReduceTo20Percent(ref float damage, MagicBall magicBall)
	{
		damage = PlayerData.instance.mMaxHP*0.8f;
	}
		
	/// <summary>
	/// Sweeps the five rows of six gems from top index to bottom, 0.15 s apart, then pauses 1.2 s,
	/// so one cycle lasts 4 × 0.15 + 1.2 = 1.8 s. It loops until the StopAllCoroutines call in step
	/// 5.
	/// </summary>
	IEnumerator FlashPuzzle()
	{
		while(true)
		{
			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[0].myR,Puzzle.protectedInstance.puzzleGems[1].myR,Puzzle.protectedInstance.puzzleGems[2].myR,
				Puzzle.protectedInstance.puzzleGems[3].myR,Puzzle.protectedInstance.puzzleGems[4].myR,Puzzle.protectedInstance.puzzleGems[5].myR
			}, false, 0.35f);

			yield return new WaitForSeconds(0.15f);

			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[6].myR,Puzzle.protectedInstance.puzzleGems[7].myR,Puzzle.protectedInstance.puzzleGems[8].myR,
				Puzzle.protectedInstance.puzzleGems[9].myR,Puzzle.protectedInstance.puzzleGems[10].myR,Puzzle.protectedInstance.puzzleGems[11].myR
			}, false, 0.35f);
			
			yield return new WaitForSeconds(0.15f);

			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[12].myR,Puzzle.protectedInstance.puzzleGems[13].myR,Puzzle.protectedInstance.puzzleGems[14].myR,
				Puzzle.protectedInstance.puzzleGems[15].myR,Puzzle.protectedInstance.puzzleGems[16].myR,Puzzle.protectedInstance.puzzleGems[17].myR
			}, false, 0.35f);
			
			yield return new WaitForSeconds(0.15f);
			
			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[18].myR,Puzzle.protectedInstance.puzzleGems[19].myR,Puzzle.protectedInstance.puzzleGems[20].myR,
				Puzzle.protectedInstance.puzzleGems[21].myR,Puzzle.protectedInstance.puzzleGems[22].myR,Puzzle.protectedInstance.puzzleGems[23].myR
			}, false, 0.35f);
			
			yield return new WaitForSeconds(0.15f);
			
			Flash3(new Renderer[]{
				Puzzle.protectedInstance.puzzleGems[24].myR,Puzzle.protectedInstance.puzzleGems[25].myR,Puzzle.protectedInstance.puzzleGems[26].myR,
				Puzzle.protectedInstance.puzzleGems[27].myR,Puzzle.protectedInstance.puzzleGems[28].myR,Puzzle.protectedInstance.puzzleGems[29].myR
			}, false, 0.35f);

			yield return new WaitForSeconds(1.2f);
		}
	}
	
	/// <summary>
	/// Spawns the demo word at half the right edge and 0.22222 × height below centre. It switches
	/// its own material instance to another shader, carrying over the alpha texture, and adds a
	/// colour pulse between full and 30% alpha over 1 second.
	/// </summary>
	void AddDemoWord()
	{
		demoWordInstanceGO = Instantiate(demoWordGO, new Vector3(GUILibObject.right/2f, -0.22222f*GUILibObject.height, GUILib.getLayerZPos(GUIDepthLayer.additionalHelperIcon)), Quaternion.identity) as GameObject;

		Material m = demoWordInstanceGO.GetComponent<Renderer>().material;
		// The texture is read from _AlphaTex before the shader swap and set again under _Alpha
		// afterwards.
		Texture tex = m.GetTexture("_AlphaTex");
		m.shader = Shader.Find("Studio/alphaChannel");
		m.SetTexture("_Alpha", tex);
		
		demoWordInstanceGO.AddComponent<Animate_Color>().init(new Color[]{new Color(1f,1f,1f,1f), new Color(1f,1f,1f,0.3f)}, 1f, CurveMode.Smooth, -1, AniEndAction.Reverse);
	}
	
	
	
	/// <summary>
	/// Handler for exitGameplayEvent hooked in step 0. It unhooks itself first, so any later exit
	/// does not repeat the cleanup, and it leaves skipEndBattleZone unchanged.
	/// </summary>
	protected void RemoveMask(ref bool skipEndBattleZone)
	{
		SkillInstance.exitGameplayEvent-=RemoveMask;
		DestroyObjects(true);
	}
	
	/// <summary>
	/// Polled every frame from step 19. Once an enemy target is selected, it moves to step 20
	/// directly instead of going through NextStep, and only then unhooks itself.
	/// </summary>
	void _CheckIfEnemyTapped()
	{
		if(Labyrinth.currentSelectedTarget != null)
		{
			step++;
			showTutorial();
			UpdateControl.myEvent-=_CheckIfEnemyTapped;
		}
	}
}
