/*
 * Drives a staged skill effect: expanding bell waves, then a white flash that swaps the visible
 * terrain for a separate dimension object, and later a flash that swaps back. One instance is
 * created lazily from a Resources prefab and shared through GetInstance until DestroyInstance.
 * Play runs the bell waves and then yields into TransferDimension, which hides the terrain under
 * the flash and shows the dimension and its shadow. TransferDimension_Restore sets that end state
 * at once, and TransferBackToOriginal reverses it. Play lowers the background music and the
 * animated transfer raises it again, with _oldVolume carrying the level between them.
 */
using TOS.EndlessTower;
using System.Collections;
using TOS;
using UnityEngine;

public class TenbuHorinEffect : MonoBehaviour
{
    /// <summary>
    /// Shared instance; null until GetInstance creates it, and null again after DestroyInstance.
    /// </summary>
    private static TenbuHorinEffect _instance = null;

    #region READONLY CONST VARIABLES

    public const float EFFECT_WAIT_TIME = 6.0f;
    public const float WHITE_MASK_FULL_WHITE_TIME = 4.7f;

    public const float WHITE_MASK_FADE_TIME = 0.5f;
    public const bool IS_ENABLED_EFFECT = true;

    #endregion READONLY CONST VARIABLES

    /// <summary>
    /// Play uses indices 0 and 1, so at least two renderers are required.
    /// </summary>
    public Renderer[] wavesPatternRenderers;
    public ParticleSystem floatingWheelPS;
    public Color waveColor;
    /// <summary>
    /// Duration of each wave's growth and fade; it also sets the spacing between the two bells.
    /// </summary>
    public float bellWaitTime;
    public Renderer whiteMaskR;
    public GameObject newDimensionGO;
    public GameObject shadowGO;

    public Vector3 dimensionPosition;
    public Vector3 dimensionShadowPosition;

    /// <summary>
    /// Music volume read at the start of Play; the animated transfer raises the music back to this
    /// level.
    /// </summary>
    private float _oldVolume;

    /// <summary>
    /// 创建实例
    /// </summary>
    public static TenbuHorinEffect GetInstance()
    {
        // Only the first call loads and instantiates the prefab and runs _Init; later calls return
        // the same component.
        if (_instance == null) {
            GameObject obj = Instantiate(Resources.Load("Prefabs/TenbuHorinEffect_Prefab")) as GameObject;

            _instance = obj.GetComponent<TenbuHorinEffect>();
            _instance._Init();
        }

        return _instance;
    }

    public static void DestroyInstance()
    {
        if (_instance == null) {
            return;
        }
        // Destroying the object runs OnDestroy, which also removes the objects detached in _Init.
        Destroy(_instance.gameObject);
        _instance = null;
    }

    private void _Init()
    {
        // Unparented so it stays fixed in world space; with no parent, the local position set next
        // is a world position.
        floatingWheelPS.transform.parent = null;
        floatingWheelPS.transform.localPosition = new Vector3(1.98f, -1.21f, 8.0f);

        // The dimension and its shadow are moved under the labyrinth camera so they follow it.
        // Both start hidden until a transfer shows them.
        newDimensionGO.transform.parent = LabyrinthCamera.myT;
        newDimensionGO.SetActive(false);
        newDimensionGO.transform.localPosition = dimensionPosition;

        shadowGO.transform.parent = LabyrinthCamera.myT;
        shadowGO.SetActive(false);
        shadowGO.transform.localPosition = dimensionShadowPosition;
        // Shadow alpha is 190/255, about 0.75; both restore paths reapply the same value.
        shadowGO.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 190.0f / 255.0f);
    }

    /// <summary>
    /// These three objects were unparented in _Init, so destroying this object alone would leave
    /// them in the scene.
    /// </summary>
    private void OnDestroy()
    {
        if (shadowGO != null) {
            Destroy(shadowGO);
        }
        if (newDimensionGO != null) {
            Destroy(newDimensionGO);
        }
        if (floatingWheelPS != null) {
            Destroy(floatingWheelPS.gameObject);
        }
    }

    public IEnumerator Play(PlayerMonsterInstance caster)
    {
        // The effect is centred on the caster's x and y, with z forced to 0.
        Vector3 casterPos = caster.myT.position;
        casterPos.z = 0.0f;
        transform.position = casterPos;

        // lower bgm sound volume
        _oldVolume = AudioController.bgm.volume;
        InactivatePuzzle.StartDarken();
        // The 0.6s ramp down to 0.15 runs only when the music is louder than that; quieter music
        // is left as it is.
        if (AudioController.bgm.volume > 0.15f)
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", _oldVolume, "to", 0.15f, "time", 0.6f, "onupdate", (System.Action<object>)((object newVal) =>
            {
                AudioController.bgm.volume = (float)newVal;
            })));
        }

        yield return new WaitForSeconds(0.6f);

        for (int i = 0; i < wavesPatternRenderers.Length; i++) {
            // Each wave is set to zero scale and given the configured tint before it is shown, so
            // it grows from nothing.
            wavesPatternRenderers[i].transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
            wavesPatternRenderers[i].material.SetColor("_TintColor", waveColor);
        }

        floatingWheelPS.Play(true);

        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.seiya_tenbuhorin_bell));

        wavesPatternRenderers[0].gameObject.SetActive(true);
        // First wave: scale goes from 0 to 14 while tint alpha goes from 0.5 to 0 over
        // bellWaitTime, then the object is deactivated.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 14.0f, "time", bellWaitTime, "onupdate", (System.Action<object>)((object newVal) =>
        {
            float scalar = (float)newVal;
            wavesPatternRenderers[0].transform.localScale = new Vector3(scalar, scalar, scalar);
        }), "oncomplete", (System.Action<object>)((object newVal) =>
        {
            wavesPatternRenderers[0].gameObject.SetActive(false);
        })));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.5f, "to", 0.0f, "time", bellWaitTime, "onupdate", (System.Action<object>)((object newVal) =>
        {
            Color color = wavesPatternRenderers[0].material.GetColor("_TintColor");
            wavesPatternRenderers[0].material.SetColor("_TintColor", new Color(color.r, color.g, color.b, (float)newVal));
        })));

        // The second bell starts 0.2s after the first wave ends and plays on the secondary sfx
        // source instead of sfx.
        yield return new WaitForSeconds(bellWaitTime + 0.2f);

        AudioController.sfx_secondary.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.seiya_tenbuhorin_bell));

        wavesPatternRenderers[1].gameObject.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 14.0f, "time", bellWaitTime, "onupdate", (System.Action<object>)((object newVal) =>
        {
            float scalar = (float)newVal;
            wavesPatternRenderers[1].transform.localScale = new Vector3(scalar, scalar, scalar);
        }), "oncomplete", (System.Action<object>)((object newVal) =>
        {
            wavesPatternRenderers[1].gameObject.SetActive(false);
        })));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.5f, "to", 0.0f, "time", bellWaitTime, "onupdate", (System.Action<object>)((object newVal) =>
        {
            Color color = wavesPatternRenderers[1].material.GetColor("_TintColor");
            wavesPatternRenderers[1].material.SetColor("_TintColor", new Color(color.r, color.g, color.b, (float)newVal));
        })));

        // Time before the transfer is 0.6 + 2 × bellWaitTime; with bellWaitTime 1.0 that is 2.6s.
        // The transfer therefore begins 0.2s before the second wave finishes.
        yield return new WaitForSeconds(bellWaitTime - 0.2f);

        // Yielding the IEnumerator makes Play wait until TransferDimension finishes.
        yield return TransferDimension(true);
    }

    public IEnumerator TransferDimension(bool shouldUseAnimation)
    {
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.seiya_shaka_tenbuhorin));
        yield return new WaitForSeconds(0.2f);

        whiteMaskR.gameObject.SetActive(true);
        // The mask sits at z -40 for this transfer; the return trip uses -23.
        whiteMaskR.transform.localPosition = new Vector3(0.0f, 0.0f, -40.0f);
        // Alpha rises to 0.53 over 0.5s. Once it passes 0.5, every update hides the terrain, so
        // the swap happens under the brightest part of the flash.
        iTween.ValueTo(whiteMaskR.gameObject, iTween.Hash("from", 0.0f, "to", 0.53f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "onupdate", (System.Action<object>)((object newVal) =>
        {
            float alpha = (float)newVal;
            Color color = whiteMaskR.material.color;

            whiteMaskR.material.color = new Color(color.r, color.g, color.b, alpha);
            if (alpha >= 0.5f) {
                _TurnOffTerrain();
            }
        })));
        // The fade-out is delayed 0.5s so it starts as the fade-in ends, giving a one-second flash
        // that peaks at 0.5s.
        iTween.ValueTo(whiteMaskR.gameObject, iTween.Hash("from", 0.53f, "to", 0.0f, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeInQuad, "onupdate", (System.Action<object>)((object newVal) =>
        {
            float alpha = (float)newVal;
            Color color = whiteMaskR.material.color;

            whiteMaskR.material.color = new Color(color.r, color.g, color.b, alpha);
        })));

        yield return new WaitForSeconds(0.6f);

        if (shouldUseAnimation) {
            shadowGO.SetActive(true);
            newDimensionGO.SetActive(true);

            // The dimension tilts from -20 to 0 degrees about x over 0.6s.
            iTween.ValueTo(newDimensionGO, iTween.Hash("from", -20.0f, "to", 0.0f, "time", 0.6f, "onupdate", (System.Action<object>)((object newVal) =>
            {
                float scalar = (float)newVal;
                newDimensionGO.transform.localRotation = Quaternion.Euler(scalar, 0.0f, 0.0f);
            })));

            yield return new WaitForSeconds(0.4f);

            // restore bgm volume
            if (_oldVolume > 0.15f) {
                iTween.ValueTo(gameObject, iTween.Hash("from", 0.15f, "to", _oldVolume, "time", 0.3f, "onupdate", (System.Action<object>)((object newVal) =>
                {
                    AudioController.bgm.volume = (float)newVal;
                })));
            }
            InactivatePuzzle.StartLighten();
        }
        else {
            _TurnOffTerrain();
            newDimensionGO.SetActive(true);
            newDimensionGO.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            shadowGO.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 190/255.0f);
            shadowGO.SetActive(true);
        }
    }

    /// <summary>
    /// Same end state as the non-animated transfer, but with no sound, flash or wait.
    /// </summary>
    public void TransferDimension_Restore()
    {
        _TurnOffTerrain();
        newDimensionGO.SetActive(true);
        newDimensionGO.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        shadowGO.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 190 / 255.0f);
        shadowGO.SetActive(true);
    }

    public IEnumerator TransferBackToOriginal()
    {
        // GUI buttons stay disabled for the full second of the flash and are re-enabled at the
        // end.
        GUILibObject.DisableGUIButton();

        whiteMaskR.gameObject.SetActive(true);
        whiteMaskR.transform.localPosition = new Vector3(0.0f, 0.0f, -23.0f);
        iTween.ValueTo(whiteMaskR.gameObject, iTween.Hash("from", 0.0f, "to", 0.53f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "onupdate", (System.Action<object>)((object newVal) =>
        {
            float alpha = (float)newVal;
            Color color = whiteMaskR.material.color;

            whiteMaskR.material.color = new Color(color.r, color.g, color.b, alpha);
        })));
        iTween.ValueTo(whiteMaskR.gameObject, iTween.Hash("from", 0.53f, "to", 0.0f, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeInQuad, "onupdate", (System.Action<object>)((object newVal) =>
        {
            float alpha = (float)newVal;
            Color color = whiteMaskR.material.color;

            whiteMaskR.material.color = new Color(color.r, color.g, color.b, alpha);
        })));

        // Waits until the flash peak before hiding the dimension and showing the terrain again.
        yield return new WaitForSeconds(0.5f);

        newDimensionGO.SetActive(false);
        shadowGO.SetActive(false);
        _TurnOnTerrain();

        yield return new WaitForSeconds(0.5f);

        GUILibObject.EnableGUIButton();
    }

    /// <summary>
    /// Hides the terrain root and, by scene, more parts: the non-null corridor portions of a
    /// Dungeon150 in DUNGEON, or the background and road of an EndlessTowerTerrain in EndlessTower.
    /// Other scenes hide only the root.
    /// </summary>
    private void _TurnOffTerrain()
    {
        MyTerrain.instance.gameObject.SetActive(false);

        switch (Game.runtimeData.currentFloor.stage.scene)
        {
            case Stage.Scene.DUNGEON:
                if (MyTerrain.instance is Dungeon150)
                {
                    Dungeon150 dungeon150 = (Dungeon150)MyTerrain.instance;
                    for (int i = 0; i < dungeon150.corridorPortionParentT.Length; i++)
                    {
                        if (dungeon150.corridorPortionParentT[i] != null)
                        {
                            dungeon150.corridorPortionParentT[i].gameObject.SetActive(false);
                        }
                    }
                }
                break;
            case Stage.Scene.EndlessTower:
                if (MyTerrain.instance is EndlessTowerTerrain)
                {
                    EndlessTowerTerrain endlessTowerTerrain = (EndlessTowerTerrain)MyTerrain.instance;
                    endlessTowerTerrain.EndlessTowerBackground.gameObject.SetActive(false);
                    endlessTowerTerrain.EndlessTowerRoad.gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Inverse of _TurnOffTerrain, reactivating the same objects.
    /// </summary>
    private void _TurnOnTerrain()
    {
        MyTerrain.instance.gameObject.SetActive(true);

        switch (Game.runtimeData.currentFloor.stage.scene)
        {
            case Stage.Scene.DUNGEON:
                if (MyTerrain.instance is Dungeon150)
                {
                    Dungeon150 dungeon150 = (Dungeon150)MyTerrain.instance;
                    for (int i = 0; i < dungeon150.corridorPortionParentT.Length; i++)
                    {
                        if (dungeon150.corridorPortionParentT[i] != null)
                        {
                            dungeon150.corridorPortionParentT[i].gameObject.SetActive(true);
                        }
                    }
                }
                break;
            case Stage.Scene.EndlessTower:
                if (MyTerrain.instance is EndlessTowerTerrain)
                {
                    EndlessTowerTerrain endlessTowerTerrain = (EndlessTowerTerrain)MyTerrain.instance;
                    endlessTowerTerrain.EndlessTowerBackground.gameObject.SetActive(true);
                    endlessTowerTerrain.EndlessTowerRoad.gameObject.SetActive(true);
                }
                break;
        }
    }
}
