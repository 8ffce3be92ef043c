using System.Collections.Generic;
using UnityEngine;

// This component was added like a month after the game was published, so it should came in a little too late and/or very inefficient like this
public class MiscTextureMaterialLoader : MonoBehaviour
{
	// Inspector
	public string MainTextureName;
	public string AlphaTextureName;
	public bool MainTextureNameSameAsMaterialName = false;
	// For when we need to apply the texture to a ratio bilboard that itself isnt actually rendering but the particle component is
	public Material Material = null;
	public bool UnloadOnDisable = false;
	public MiscTexture Type;

	// For all
	protected static Dictionary<string, Texture2D> LoadedTextureCache;
	/// <summary>
	/// These caches are shared by all loaders and keyed by texture name. The count is how many
	/// loaders currently hold that texture.
	/// </summary>
	protected static Dictionary<string, int> LoadedTextureCount;
	protected static List<MiscTextureMaterialLoader> Loaders;
	protected static Dictionary<MiscTexture, List<string>> LoadedTextureNameCache;

	/// <summary>
	/// This drops every texture recorded under the type whatever its count, clears it from the
	/// matching loaders' materials and forgets those loaders. Init must have run first.
	/// </summary>
	public static void UnloadAssetsOfType(MiscTexture type)
	{
		if (LoadedTextureNameCache.ContainsKey(type))
		{
			foreach (var tex in LoadedTextureNameCache[type])
			{
				if (LoadedTextureCache.ContainsKey(tex))
				{
					Resources.UnloadAsset(LoadedTextureCache[tex]);
					LoadedTextureCache[tex] = null;
					LoadedTextureCache.Remove(tex);
					LoadedTextureCount.Remove(tex);
				}

				foreach (var loader in Loaders)
				{
					if (loader != null)
					{
						if (loader.MainTextureName == tex) {
							loader.Material.SetTexture("_MainTex", null);
						}
						if (loader.AlphaTextureName == tex) {
							loader.Material.SetTexture("_AlphaTex", null);
						}
					}
				}

				// Loaders are removed after the loop above, because changing a list inside its
				// foreach throws.
				Loaders.RemoveAll(l => l == null || l.MainTextureName == tex || l.AlphaTextureName == tex);
			}

			LoadedTextureNameCache[type] = null;
			LoadedTextureNameCache.Remove(type);

			// This also frees anything else left unreferenced by the unloads above.
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// Must run before any loader loads. Repeated calls keep the existing caches.
	/// </summary>
	public static void Init()
	{
		if (LoadedTextureCache == null) {
			LoadedTextureCache = new Dictionary<string, Texture2D>();
		}
		if (LoadedTextureCount == null) {
			LoadedTextureCount = new Dictionary<string, int>();
		}
		if (LoadedTextureNameCache == null) {
			LoadedTextureNameCache = new Dictionary<MiscTexture, List<string>>();
		}
		if (Loaders == null) {
			Loaders = new List<MiscTextureMaterialLoader>();
		}
	}

	void LoadTexture()
	{
		// check if this has a particle emitters/wind zones, coz then we need to apply the texture to the material, which will be instanced by the particle emitter, and then the instance will be rendered instead of the gameObject's material
		var particles = gameObject.GetComponent<ParticleSystemRenderer>();
		if (particles != null)
		{
			// The renderer's material is an instance whose name ends in "(Instance)", and that
			// suffix is stripped below.
			Material = particles.material;

			if (MainTextureNameSameAsMaterialName) {
				// remove "(Instance)" from the material name to get the name of the luck texture
				MainTextureName = Material.name.Replace("(Instance)", string.Empty).Trim();
			}
		}

		if (Material != null)
		{
			bool add = false;
			// A cached texture is reused, also when a shared material already holds it. Each reuse
			// adds one to the count.
			if (MainTextureName != null && MainTextureName != string.Empty && LoadedTextureCache.ContainsKey(MainTextureName) && LoadedTextureCache[MainTextureName] != null && Material.HasProperty("_MainTex")) {
				Material.SetTexture("_MainTex", LoadedTextureCache[MainTextureName]);
				++LoadedTextureCount[MainTextureName];
				add = true;
			}
			else if (MainTextureName != null && MainTextureName != string.Empty && Material.HasProperty("_MainTex") && !LoadedTextureCache.ContainsKey(MainTextureName)) {
				Texture2D tex = null;
				// Until the tutorial ends, main textures come from the "Tutorial/" resources
				// folder.
				if (TutorialController.currentStep <= TutorialStep.END) {
					tex = Resources.Load("Tutorial/" + MainTextureName) as Texture2D;
				} else {
					// The reason we do this is because we need 6 different luck objects for the 6 different elements, but we only need one texture packer for all the different elements which is for the main texture, which doesnt include any alpha textures so we can get away with it if we load it manually
					tex = ResourcesManager.TextureLoader.LoadMiscTexture(MainTextureName);
				}
				Material.SetTexture("_MainTex", tex);
				LoadedTextureCache.Add(MainTextureName, tex);
				LoadedTextureCount.Add(MainTextureName, 1);
				if (!LoadedTextureNameCache.ContainsKey(Type)) {
					LoadedTextureNameCache.Add(Type, new List<string>());
				}
				LoadedTextureNameCache[Type].Add(MainTextureName);
				add = true;
			}

			if (AlphaTextureName != null && AlphaTextureName != string.Empty && LoadedTextureCache.ContainsKey(AlphaTextureName) && LoadedTextureCache[AlphaTextureName] != null && Material.HasProperty("_AlphaTex")) {
				Material.SetTexture("_AlphaTex", LoadedTextureCache[AlphaTextureName]);
				++LoadedTextureCount[AlphaTextureName];
				add = true;
			}
			else if (AlphaTextureName != null && AlphaTextureName != string.Empty && Material.HasProperty("_AlphaTex") && !LoadedTextureCache.ContainsKey(AlphaTextureName)) {
				var tex = ResourcesManager.TextureLoader.LoadMiscTexture(AlphaTextureName);
				Material.SetTexture("_AlphaTex", tex);
				LoadedTextureCache.Add(AlphaTextureName, tex);
				LoadedTextureCount.Add(AlphaTextureName, 1);
				if (!LoadedTextureNameCache.ContainsKey(Type)) {
					LoadedTextureNameCache.Add(Type, new List<string>());
				}
				LoadedTextureNameCache[Type].Add(AlphaTextureName);
				add = true;
			}

			if (add) {
				Loaders.Add(this);
			}
		}
	}

	void UnloadTexture()
	{
		if (Material != null)
		{
			bool remove = false;
			if (MainTextureName != null && MainTextureName != string.Empty && Material.HasProperty("_MainTex") && LoadedTextureCache.ContainsKey(MainTextureName)) {
				// At zero, non-Gameplay textures are unloaded and forgotten. Gameplay ones stay
				// cached at count 0 for later loaders to reuse.
				--LoadedTextureCount[MainTextureName];
				if (LoadedTextureCount[MainTextureName] <= 0) {
					// You can never unload textrue used for gameplay. Because when I unload it (even though I did it at the and when the scene (level) was unloaded) it got buggy when doing the screen transition (black fade) in the dungeon scene. some textures like bg and buttons stayed black while this luck texture labeled this "gameplay" (because only used when playing in a dungeon) remained on screen as the bg came black and slowly appeared again.
					if (Type != MiscTexture.Gameplay) {
						Resources.UnloadAsset(LoadedTextureCache[MainTextureName]);
						LoadedTextureCache[MainTextureName] = null;
						LoadedTextureCache.Remove(MainTextureName);
						LoadedTextureCount.Remove(MainTextureName);
						remove = true;
					}
					if (UnloadOnDisable) {
						Material.SetTexture("_MainTex", null);
					}
				}
			}
			if (AlphaTextureName != null && AlphaTextureName != string.Empty && Material.HasProperty("_AlphaTex") && LoadedTextureCache.ContainsKey(AlphaTextureName)) {
				--LoadedTextureCount[AlphaTextureName];
				if (LoadedTextureCount[AlphaTextureName] <= 0) {
					if (Type != MiscTexture.Gameplay) {
						Resources.UnloadAsset(LoadedTextureCache[AlphaTextureName]);
						LoadedTextureCache[AlphaTextureName] = null;
						LoadedTextureCache.Remove(AlphaTextureName);
						LoadedTextureCount.Remove(AlphaTextureName);
						remove = true;
					}
					if (UnloadOnDisable) {
						Material.SetTexture("_AlphaTex", null);
					}
				}
			}

			// Gameplay is unloaded after the dungeon (level) has been unloaded
			if (Type != MiscTexture.Gameplay) {
				// Gameplay loaders stay listed so UnloadAssetsOfType can clear their materials
				// later.
				Loaders.Remove(this);
			}
		}
	}

	// Unity
	void Awake()
	{
		// Without UnloadOnDisable, loading is tied to Awake and OnDestroy. With it, loading
		// follows each enable and disable.
		if (!UnloadOnDisable) {
			LoadTexture();
		}
	}

	void OnDestroy()
	{
		if (!UnloadOnDisable) {
			UnloadTexture();
		}
	}

	void OnEnable()
	{
		if (UnloadOnDisable) {
			LoadTexture();
		}
	}

	void OnDisable()
	{
		if (UnloadOnDisable) {
			UnloadTexture();
		}
	}
}
