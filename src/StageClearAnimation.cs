/*
 * Plays a four-step stage-clear banner and destroys its own GameObject at the end. PlayStep1
 * stores the completion callback, writes the texts straight into the text meshes while they are
 * invisible, and flashes a light overlay. Each later step starts from an iTween completion
 * callback. Step 3 fades in the text and opens the dialog, and PlayStep4 runs after four seconds
 * or on the first tap. Step 4 bursts the flares, fades everything out, calls onComplete and
 * destroys the object.
 */
using System;
using System.Linq;

public class StageClearAnimation : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Set by PlayStep1 and called once, just before the object is destroyed; a null value is
    /// skipped.
    /// </summary>
    private System.Action onComplete;

    public UnityEngine.GameObject background_GO;
    public UnityEngine.GameObject lightOverlay_GO;
    public tk2dSprite shield_Sprite;
    public tk2dSprite shieldOverlay_Sprite;
    public tk2dSlicedSprite littleDialog_Sprite;
    public tk2dSprite flare01_Sprite;
    public tk2dSprite flare02_Sprite;
    public tk2dSprite stageClear_Sprite;
    public UnityEngine.TextMesh title_TM;
    public UnityEngine.TextMesh message_TM;
    public Button tapDetection_Btn;

    public void PlayStep1(System.Action onComplete, string title, string message)
    {
        this.onComplete = onComplete;

        title_TM.text = title;
        message_TM.text = message;

        // The text starts fully transparent so that PlayStep3 can fade it in.
        title_TM.renderer.material.color = new UnityEngine.Color(1, 1, 1, 0);
        message_TM.renderer.material.color = new UnityEngine.Color(1, 1, 1, 0);

        // The flash sets the overlay to alpha 0.7, then fades it to 0 over 0.2 s after a 0.1 s
        // delay. Its renderer is then disabled so it no longer draws.
        lightOverlay_GO.renderer.material.color = new UnityEngine.Color(1, 1, 1, 0.7f);
        iTween.FadeTo(lightOverlay_GO, iTween.Hash(
            "alpha", 0f,
            "time", 0.2f,
            "delay", 0.1f,
            "oncomplete", new System.Action<object>((newVal) =>
            {
                lightOverlay_GO.renderer.enabled = false;

                PlayStep2();
            })
        ));
    }

    public void PlayStep2()
    {
        // The shield overlay fades from 1 to 0 over 1 s, then pulses between 0 and 0.5 on a
        // ping-pong loop until step 4.
        iTween.ValueTo(shieldOverlay_Sprite.gameObject, iTween.Hash(
            "from", 1f,
            "to", 0f,
            "time", 1f,
            "onupdate", new System.Action<object>((newVal) =>
            {
                shieldOverlay_Sprite.color = new UnityEngine.Color(1, 1, 1, (float)newVal);
            }),
            "oncomplete", new System.Action<object>((newVal) =>
            {
                // Stops every tween on this object before the looping one starts, so that only one
                // tween sets its alpha.
                iTween.Stop(shieldOverlay_Sprite.gameObject);
                iTween.ValueTo(shieldOverlay_Sprite.gameObject, iTween.Hash(
                    "from", 0f,
                    "to", 0.5f,
                    "looptype", iTween.LoopType.pingPong,
                    "time", 1f,
                    "onupdate", new System.Action<object>((newVal2) =>
                    {
                        shieldOverlay_Sprite.color = new UnityEngine.Color(1, 1, 1, (float)newVal2);
                    })
                ));

                // Called as soon as the loop starts, because a ping-pong loop never reaches
                // completion.
                PlayStep3();
            })
        ));
    }

    public void PlayStep3()
    {
        // The text fades in over 0.3 s after a 0.15 s delay, while the dialog opens over the same
        // 0.3 s.
        iTween.ValueTo(this.gameObject, iTween.Hash(
            "from", 0,
            "to", 1f,
            "time", 0.3f,
            "delay", 0.15f,
            "onupdate", new System.Action<object>((newVal) =>
            {
                title_TM.renderer.material.color = new UnityEngine.Color(1, 1, 1, (float)newVal);
                message_TM.renderer.material.color = new UnityEngine.Color(1, 1, 1, (float)newVal);
            })
        ));

        iTween.ValueTo(littleDialog_Sprite.gameObject, iTween.Hash(
            "from", 0,
            "to", 0.8f,
            "time", 0.3f,
            "onupdate", new System.Action<object>((newVal) =>
            {
                // The x scale grows from 0 to 0.8 while y stays fixed at 0.6, so the dialog opens
                // sideways.
                littleDialog_Sprite.scale = new UnityEngine.Vector3((float)newVal, 0.6f, 1);
            }),
            "oncomplete", new System.Action<object>((newVal) =>
            {
                // Invoke and CancelInvoke name PlayStep4 by this string, so renaming the method
                // means changing both strings.
                Invoke("PlayStep4", 4f);

                // A tap within the four seconds cancels the pending timer and runs step 4 at once.
                tapDetection_Btn.onTap += () =>
                {
                    tapDetection_Btn.CleanEvents();
                    CancelInvoke("PlayStep4");
                    PlayStep4();
                };
            })
        ));
    }

    public void PlayStep4()
    {
        // Step 4 runs once: a tap after the timeout finds no handler left.
        tapDetection_Btn.CleanEvents();
        // Stops any tween on shield_Sprite before the fade-out below begins.
        iTween.Stop(shield_Sprite.gameObject);

        iTween.ValueTo(shield_Sprite.gameObject, iTween.Hash(
            "from", 1f,
            "to", 0f,
            "time", 0.8f,
            "onupdate", new System.Action<object>((newVal) =>
            {
                shield_Sprite.color = new UnityEngine.Color(1, 1, 1, (float)newVal);
            })
        ));

        // The flares grow from 1 to 1.5 over 0.4 s, then shrink to 0.5 over 0.2 s, and both follow
        // the one tween on flare01_Sprite.
        iTween.ValueTo(flare01_Sprite.gameObject, iTween.Hash(
            "from", 1f,
            "to", 1.5f,
            "time", 0.4f,
            "onupdate", new System.Action<object>((newVal) =>
            {
                float v = (float)newVal;
                flare01_Sprite.scale = new UnityEngine.Vector3(v, v, 1);
                flare02_Sprite.scale = new UnityEngine.Vector3(v, v, 1);
            }),
            "oncomplete", new System.Action<object>((newVal) =>
            {
                iTween.Stop(flare01_Sprite.gameObject);
                iTween.ValueTo(flare01_Sprite.gameObject, iTween.Hash(
                    "from", 1.5f,
                    "to", 0.5f,
                    "time", 0.2f,
                    "onupdate", new System.Action<object>((newVal2) =>
                    {
                        float v = (float)newVal2;
                        flare01_Sprite.scale = new UnityEngine.Vector3(v, v, 1);
                        flare02_Sprite.scale = new UnityEngine.Vector3(v, v, 1);
                    })
                ));
            })
        ));

        // Starting from the overlay's current alpha, which the loop left between 0 and 0.5,
        // brightens it to 1 without a jump.
        iTween.ValueTo(shieldOverlay_Sprite.gameObject, iTween.Hash(
            "from", shieldOverlay_Sprite.color.a,
            "to", 1f,
            "time", 0.5f,
            "onupdate", new System.Action<object>((newVal) =>
            {
                shieldOverlay_Sprite.color = new UnityEngine.Color(1, 1, 1, (float)newVal);
            }),
            "oncomplete", new System.Action<object>((newVal) =>
            {
                // The sound marks the moment the overlay reaches full alpha, just before the 0.3 s
                // fade-out of every part.
                AudioController.sfx.Play(TOS.SfxId.BASE_ANIMATION_END);

                iTween.ValueTo(shieldOverlay_Sprite.gameObject, iTween.Hash(
                    "from", 1f,
                    "to", 0f,
                    "time", 0.3f,
                    "onupdate", new System.Action<object>((newVal2) =>
                    {
                        // One alpha drives every visible part, so the whole banner fades out
                        // together.
                        UnityEngine.Color c = new UnityEngine.Color(1, 1, 1, (float)newVal2);

                        flare01_Sprite.color = c;
                        flare02_Sprite.color = c;
                        shieldOverlay_Sprite.color = c;
                        littleDialog_Sprite.color = c;
                        stageClear_Sprite.color = c;
                        background_GO.renderer.material.color = c;
                        title_TM.renderer.material.color = c;
                        message_TM.renderer.material.color = c;
                    }),
                    "oncomplete", new System.Action<object>((newVal2) =>
                    {
                        // onComplete runs before Destroy, and the destroy takes effect only after
                        // the current frame's updates.
                        if (onComplete != null)
                            onComplete();

                        UnityEngine.GameObject.Destroy(gameObject);
                    })
                ));
            })
        ));
    }
}
