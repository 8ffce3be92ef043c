/*
 * Drives small game components through the engine loop and checks their visible results: text
 * cycling, UV animation, deep-link parsing, feature filters, fades, effect set-up, stat modifiers,
 * slide-ins and dialog layout.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The small pieces brought in with issue 7: data classes, feature switches and effects.</summary>
public class MiscTests : EngineTest
{
	[Fact]
	public void ScrollingMessageData_GetNextLine_CyclesThroughTheMessageLines()
	{
		// The text splits on newlines. The first call gives the second line, and after the last
		// line it wraps back to the first.
		var data = new ScrollingMessageData("first\nsecond\nthird", 0, 10, 0, "");
		Assert.Equal("second", data.GetNextLine());
		Assert.Equal("third", data.GetNextLine());
		Assert.Equal("first", data.GetNextLine());
	}

	[Fact]
	public void AniCont_UV_ShowsEachUVSetForItsInterval()
	{
		Vector2[] first = { Vector2.zero }, second = { Vector2.one };
		var ani = new AniCont_UV { mesh = new Mesh(), uvArray = new[] { new V2Array { x = first }, new V2Array { x = second } }, timeInBetween = new[] { 0.1f, 0.1f } };
		// With two sets at 0.1 each, six calls land on the second set, a seventh keeps it, and six
		// more wrap back to the first.
		for (int i = 0; i < 6; i++) ani.UpdateUV();
		Assert.Equal(second, ani.mesh.uv);
		ani.UpdateUV();
		Assert.Equal(second, ani.mesh.uv);
		for (int i = 0; i < 6; i++) ani.UpdateUV();
		Assert.Equal(first, ani.mesh.uv);
	}

	[Fact]
	public void Redeem_DL_ReadsCampaignChannelAndRedeem_AndFailsWithoutRedeem()
	{
		// The capitalised Campaign key is still read, and Data keeps the order campaign, channel,
		// redeem.
		Redeem_DL ok = Redeem_DL.Create(new DeepLinkData { Query = "?Campaign=spring&channel=line&redeem=AB12" }, out bool success);
		Assert.True(success);
		Assert.Equal(new[] { "spring", "line", "AB12" }, ok.Data);

		// No redeem value means failure: here the key is missing, and below it has no value and
		// channel is missing too.
		Redeem_DL.Create(new DeepLinkData { Query = "?campaign=spring&channel=line" }, out success);
		Assert.False(success);
		Redeem_DL.Create(new DeepLinkData { Query = "?campaign=spring&redeem" }, out success);
		Assert.False(success);
	}

	[Fact]
	public void FeaturesComm_FiltersOnlyTheLimitedFeatures()
	{
		// The limited list holds lower-case names that match the enum values. It lives in shared
		// runtime data, so the finally clears it for the next test.
		Game.runtimeData.featuresLimitedList.Add("screen_record");
		try
		{
			Assert.True(FeaturesComm.isFeaturesFiltered(FeaturesComm.FeaturersEnum.SCREEN_RECORD));
			Assert.False(FeaturesComm.isFeaturesFiltered(FeaturesComm.FeaturersEnum.FACE_CAMERA_RECORD));
		}
		finally { Game.runtimeData.featuresLimitedList.Clear(); }
	}

	[Fact]
	public void FadeAnimation_FadesTheSpriteInAndStops()
	{
		var go = new GameObject("fade");
		var sprite = go.AddComponent<tk2dSprite>();
		var fade = go.AddComponent<FadeAnimation>();
		fade.tk2ds = sprite;
		// Halfway through the fade the alpha is near 0.5; by 1.1s it is fully opaque and the
		// component has disabled itself.
		EngineLoop.RunSeconds(0.5f);
		Assert.InRange(sprite.color.a, 0.4f, 0.6f);
		EngineLoop.RunSeconds(0.6f);
		Assert.Equal(1f, sprite.color.a);
		Assert.False(fade.enabled);
	}

	[Fact]
	public void CardVFXManager_SetUp_ClonesTheBackgroundIntoTheEffect_AndCloseHidesIt()
	{
		var manager = new GameObject("card").AddComponent<CardVFXManager>();
		manager.VFX = new[] { new GameObject("vfx0"), new GameObject("vfx1"), new GameObject("vfx2") };
		manager.VFXMaterial = new[] { new Material(), new Material(), new Material { name = "glow" } };
		var background = new GameObject("frame");
		background.AddComponent<MeshRenderer>();
		background.AddComponent<tk2dSlicedSprite>();
		manager.cardBackground_GOs = new[] { background };
		manager.light_GO = new GameObject("light");

		// Index 2 picks the third effect and the third material. The background is cloned under
		// that effect with the glow material and a private sliced-sprite material, and the effect
		// and the light are switched on.
		manager.SetUp(2);
		Transform clone = manager.VFX[2].transform.GetChild(0);
		Assert.Equal("glow", clone.GetComponent<MeshRenderer>().material.name);
		Assert.True(clone.GetComponent<tk2dSlicedSprite>().isPrivateMaterial);
		Assert.True(manager.VFX[2].activeSelf && manager.light_GO.activeSelf);

		manager.Close();
		Assert.False(manager.VFX[2].activeSelf || manager.light_GO.activeSelf);
	}

	[Fact]
	public void LuckyDrawTokenBox_Setup_ShowsTheTokenCount()
	{
		var text = new GameObject("tokens");
		// The TextMesh is added before TextContent, which writes the count into it.
		text.AddComponent<TextMesh>();
		var box = new GameObject("box").AddComponent<LuckyDrawTokenBox>();
		box.tokenNum_TC = text.AddComponent<TextContent>();
		box.Setup(12);
		Assert.Equal("12", text.GetComponent<TextMesh>().text);
	}

	/// <summary>
	/// Test subclass that exposes the protected add, multiply and absolute lists; Value returns the
	/// original value unchanged.
	/// </summary>
	class Stat : ManagedObscuredType<int>
	{
		public Stat() : base(10, true) { }
		protected override int Sum(int a, int b) { return a + b; }
		protected override int Mul(int a, int b) { return a * b; }
		public override int Value() { return _oriValue; }
		public List<int> adds { get { return _addVal; } }
		public List<int> muls { get { return _mulVal; } }
		public List<int> abs { get { return _absVal; } }
	}

	[Fact]
	public void ManagedObscuredType_FoldsRepeatedKeys_KeepsAbsolutesPerPriority_AndRemovesByKey()
	{
		var stat = new Stat();
		object buff = new object(), other = new object();
		// Entries with the same key fold together: 2+2 gives 4 for buff beside 3 for other, and
		// 3×2 gives one multiplier of 6. The absolute 6 replaces 5 at priority 1, while 7 keeps
		// its own priority 2.
		stat.Add(2, buff); stat.Add(2, buff); stat.Add(3, other);
		stat.Multiply(3, buff); stat.Multiply(2, buff);
		stat.SetAbs(5, 1, buff); stat.SetAbs(6, 1, buff); stat.SetAbs(7, 2, buff);
		Assert.Equal(new[] { 4, 3 }, stat.adds);
		Assert.Equal(new[] { 6 }, stat.muls);
		Assert.Equal(new[] { 6, 7 }, stat.abs);

		// Removing buff leaves other's 3, no multipliers and only the priority-2 absolute 7.
		stat.Remove(buff);
		Assert.Equal(new[] { 3 }, stat.adds);
		Assert.Empty(stat.muls);
		Assert.Equal(new[] { 7 }, stat.abs);
	}

	[Fact]
	public void TowerLight_BlinksEachLightBackAndForth()
	{
		var tower = new GameObject("tower").AddComponent<WorldMap_Snow_TowerLight>();
		tower.litSprite = new[] { new GameObject("lit").AddComponent<tk2dSprite>() };
		tower.animationDuration = 1f;
		// With a one-second duration the light is near full at 1s and half-faded again at 1.5s.
		EngineLoop.RunSeconds(1f);
		Assert.InRange(tower.litSprite[0].color.a, 0.9f, 1f);
		EngineLoop.RunSeconds(0.5f);
		Assert.InRange(tower.litSprite[0].color.a, 0.4f, 0.6f);
	}

	[Fact]
	public void Achievement_Icon_OnEnter_SlidesInFromTheLeft()
	{
		var icon = new GameObject("icon").AddComponent<Achievement_Icon>();
		icon.transform.localPosition = new Vector3(100f, 5f, 0f);
		// This stores x 100 as the resting place. OnEnter puts the icon 640 units to the left of
		// it and returns 0.3, so 0.4s of frames is enough to bring it back.
		icon.StorePosition();
		Assert.Equal(0.3f, icon.OnEnter(0f));
		Assert.Equal(-540f, icon.transform.localPosition.x);
		EngineLoop.RunSeconds(0.4f);
		Assert.Equal(100f, icon.transform.localPosition.x);
	}

	[Fact]
	public void tk2dTextMeshConvertor_CopiesTheToolkitTextAtStart()
	{
		var source = new GameObject("tk2d").AddComponent<tk2dTextMesh>();
		source.text = "Stage 3";
		source.anchor = TextAnchor.MiddleCenter;
		source.transform.position = new Vector3(4f, 2f, 0f);
		var go = new GameObject("text");
		go.AddComponent<TextMesh>();
		go.AddComponent<tk2dTextMeshConvertor>().tkTM = source;
		// One frame runs the convertor's start, which copies the text, the anchor and the world
		// position from the toolkit mesh.
		EngineLoop.RunFrame();
		TextMesh tm = go.GetComponent<TextMesh>();
		Assert.Equal(("Stage 3", TextAnchor.MiddleCenter), (tm.text, tm.anchor));
		Assert.Equal(new Vector3(4f, 2f, 0f), go.transform.position);
	}

	[Fact]
	public void CardObjectRotation_StretchesTheCardsEdgesAsItTurns()
	{
		var card = new GameObject("card").AddComponent<CardView_CardObjectRoataion>();
		card.cardMesh = card.gameObject.AddComponent<MeshFilter>();
		card.cardMesh.mesh.vertices = new[] { new Vector3(-1, 1, 0), new Vector3(1, 1, 0), new Vector3(-1, -1, 0), new Vector3(1, -1, 0) };
		// Turned 90° about y, the card's left-edge corners shrink from ±1 to ±0.9 in y, and its
		// right-edge corners grow to ±1.1.
		card.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		EngineLoop.RunFrame();
		Vector3[] v = card.cardMesh.mesh.vertices;
		Assert.Equal(new[] { 0.9f, 1.1f, -0.9f, -1.1f }, new[] { v[0].y, v[1].y, v[2].y, v[3].y }, new FloatEq());
	}

	class FloatEq : IEqualityComparer<float>
	{
		/// <summary>
		/// A tolerance of 1e-4 absorbs rounding. The constant hash keeps values that are equal
		/// within the tolerance consistent with Equals.
		/// </summary>
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-4f; }
		public int GetHashCode(float f) { return 0; }
	}

	[Fact]
	public void Worldmap_Fireworks_PlayStartsMascotAndParticles_StopHidesThem()
	{
		var fireworks = new GameObject("fireworks").AddComponent<Worldmap_Fireworks>();
		fireworks.mascot = new GameObject("mascot").AddComponent<tk2dSpriteAnimator>();
		fireworks.otherPS = new[] { new GameObject("glow").AddComponent<ParticleSystem>() };
		fireworks.fireworks = new[] { new GameObject("burst").AddComponent<ParticleSystem>() };
		// A first frame lets the component start before Play is called.
		EngineLoop.RunFrame();
		fireworks.Play();
		Assert.True(fireworks.mascot.Playing && fireworks.otherPS[0].isPlaying && fireworks.fireworks[0].isPlaying);
		fireworks.Stop();
		// Stop also deactivates the fireworks object itself.
		Assert.False(fireworks.mascot.Playing || fireworks.fireworks[0].isPlaying || fireworks.gameObject.activeSelf);
	}

	/// <summary>
	/// Builds a TextContent over a TextMesh of the given character size, with a MeshRenderer on the
	/// same object.
	/// </summary>
	static TextContent TextPart(string name, float characterSize)
	{
		var go = new GameObject(name);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<TextMesh>().characterSize = characterSize;
		return go.AddComponent<TextContent>();
	}

	[Fact]
	public void RuneSkillDialog_Box_Setup_GreysALockedSkill_AndFitsTheBackgroundToTheTexts()
	{
		var box = new GameObject("box").AddComponent<RuneSkillDialog_Box>();
		box.bg = new GameObject("bg").AddComponent<tk2dSlicedSprite>();
		box.bg.dimensions = new Vector2(500f, 50f);
		box.icon = new GameObject("icon").AddComponent<tk2dSprite>();
		box.name_TC = TextPart("name", 20f);
		box.des_TC = TextPart("des", 10f);
		// A false last argument gives the locked look: the _off icon, the description wrapped in a
		// grey colour tag and the name hidden.
		box.Setup(1, "Rune II", "Heals\nall", false);
		Assert.Equal("FM_II_off", box.icon.spriteName);
		Assert.Equal("<color=#808080FF>Heals\nall</color>", box.des_TC.Text);
		Assert.False(box.name_TC.gameObject.activeSelf);
		// The width stays 500 and the height comes to 69.5, a sum built from the sizes 20 and 10
		// set above and the description's two lines.
		Assert.Equal(new Vector2(500f, 8f + 3.5f + 20f + 10f + 2 * 10f + 8f), box.bg.dimensions);
	}

	/// <summary>
	/// Adds the component to a fresh object that also carries a MeshRenderer, so each part has a
	/// renderer and a material.
	/// </summary>
	static T Part<T>(string name) where T : Component
	{
		var go = new GameObject(name);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void LevelupAnimation_FadesInItsTexts_AndATapClosesItBeforeTheTimeout()
	{
		var anim = new GameObject("levelup").AddComponent<LevelupAnimation>();
		anim.background_GO = new GameObject("bg", typeof(MeshRenderer));
		anim.lightOverlay_GO = new GameObject("light", typeof(MeshRenderer));
		anim.shieldOverlay = Part<tk2dSprite>("shield");
		anim.shieldOverlay_Sprite = Part<tk2dSprite>("shieldOverlay");
		anim.littleDialog_9Sprite = Part<tk2dSlicedSprite>("dialog");
		anim.flare01_Sprite = Part<tk2dSprite>("flare1");
		anim.flare02_Sprite = Part<tk2dSprite>("flare2");
		anim.levelUp_Sprite = Part<tk2dSprite>("levelUp");
		anim.title_TM = TextPart("title", 10f).textmesh;
		anim.message_TM = TextPart("message", 10f).textmesh;
		anim.tapDetection_Btn = Part<Button>("tap");
		int closed = 0;
		anim.PlayStep1(() => closed++, "Level up!", "Rank 12");
		// Right after step 1 the message is still fully transparent.
		Assert.Equal(0f, anim.message_TM.renderer.material.color.a);

		EngineLoop.RunSeconds(2f);
		Assert.Equal(("Rank 12", 1f), (anim.message_TM.text, anim.message_TM.renderer.material.color.a));
		// The small dialog's height is expected to be 45, that is 10 + 10 + 25.
		Assert.Equal(10f + 10f + 25f, anim.littleDialog_9Sprite.dimensions.y);
		// A tap before the timeout closes the animation within a second. The callback runs once,
		// and the destroyed component compares equal to null, as Unity objects do.
		anim.tapDetection_Btn.Tap();
		EngineLoop.RunSeconds(1f);
		Assert.Equal(1, closed);
		Assert.True(anim == null);
	}

	[Fact]
	public void StageClearAnimation_ATapAfterTheTimeoutClosesItOnce()
	{
		var anim = new GameObject("stageclear").AddComponent<StageClearAnimation>();
		anim.background_GO = new GameObject("bg", typeof(MeshRenderer));
		anim.lightOverlay_GO = new GameObject("light", typeof(MeshRenderer));
		anim.shield_Sprite = Part<tk2dSprite>("shield");
		anim.shieldOverlay_Sprite = Part<tk2dSprite>("shieldOverlay");
		anim.littleDialog_Sprite = Part<tk2dSlicedSprite>("dialog");
		anim.flare01_Sprite = Part<tk2dSprite>("flare1");
		anim.flare02_Sprite = Part<tk2dSprite>("flare2");
		anim.stageClear_Sprite = Part<tk2dSprite>("stageClear");
		anim.title_TM = TextPart("title", 10f).textmesh;
		anim.message_TM = TextPart("message", 10f).textmesh;
		anim.tapDetection_Btn = Part<Button>("tap");
		int closed = 0;
		anim.PlayStep1(() => closed++, "Stage clear", "Floor 3");
		// 6.2s is past the timeout, so the timeout and the later tap together must still give only
		// one close.
		EngineLoop.RunSeconds(6.2f);
		anim.tapDetection_Btn.Tap();
		EngineLoop.RunSeconds(2f);
		Assert.Equal(1, closed);
	}
}
