/*
 * Lets the player type a guild chat message on the device's on-screen keyboard and send it. Setup
 * wires the tag and OK buttons, and Update polls the open keyboard every frame, copying its text
 * into str and showing it in scrollMessage once typing is done. A tap on OK first runs Confirm,
 * then sends str when the displayed message is not empty. Entering the view clears the field and,
 * while autoPopUpKeyboard is true, opens the keyboard when the enter transition finishes.
 */
using UnityEngine;

public class Guild_Chat_View : View
{
    private TouchScreenKeyboard keyboard;

    public TextContent instruction_TC;

    public ScrollMessage scrollMessage;

    public Button tagButton;
    public string str = string.Empty;

    public Button wholeScreen;
    public SingleButton_Prefab btn_OK;
    /// <summary>
    /// Static, so every instance shares it. OnExit sets it back to true, so a false value only
    /// stops the automatic keyboard until the next exit.
    /// </summary>
    public static bool autoPopUpKeyboard = true;
    public ContainerObject container;

    public override void Setup(View.ViewData data = null)
    {
        base.Setup(data);

        _titleName = Locale.t("LABEL_261");

        tagButton.onTap += () =>
        {
            AudioController.sfx.Play(ResourcesManager.AudioLoader.SFX.Load(TOS.SfxId.MENUOPTION_CLICK));
        };
        tagButton.onTap += _OpenKeyboard;

        btn_OK.SetUp(Locale.t(btn_OK.title_TM.text));
        // Confirm is added before the send handler, so on a tap it closes the keyboard before the
        // message goes out.
        btn_OK.onTap += Confirm;
        btn_OK.onTap += () =>
        {
            AudioController.sfx.Play(ResourcesManager.AudioLoader.SFX.Load(TOS.SfxId.MENUOPTION_CLICK));
            // The check reads the displayed text, which changes only when the keyboard reports
            // done or is emptied; the message sent is str, the latest keyboard text.
            if (scrollMessage.text_TM.text.Length > 0)
                ChatManager.SendIrcMessage(ChatManager.MessageType.NORMAL, str, string.Empty);
        };

        wholeScreen.gameObject.SetActive(false);
        wholeScreen.transform.localPosition = new Vector3(wholeScreen.transform.localPosition.x, wholeScreen.transform.localPosition.y, -1500);
        instruction_TC.Text = Locale.t("LABEL_256");
    }

    private void Update()
    {
        // Each frame str mirrors the keyboard text. An emptied field clears the shown message at
        // once, but any other text reaches scrollMessage only through updateTM when the keyboard
        // is done.
        if (keyboard != null)
        {
            str = keyboard.text;
            if (str.Length <= 0)
            {
                scrollMessage.Setup(string.Empty, false, false, true, true, -1);                

            }
            if (keyboard.done)
            {
                _CloseKeyboard();
                updateTM();
            }
        }
    }
    public void updateTM()
    {
        scrollMessage.Setup(str, false, false, true, true, -1);
    }
    void _OpenKeyboard()
    {
        // Seeds the keyboard with the message already shown, with autocorrection and multiline
        // input turned on.
        keyboard = TouchScreenKeyboard.Open(scrollMessage.text_TM.text, TouchScreenKeyboardType.Default, true, true);
    }

    private void _CloseKeyboard()
    {
        if (keyboard != null)
        {
            // Deactivating the keyboard hides it, and clearing the reference stops Update from
            // polling it.
            keyboard.active = false;
            keyboard = null;
        }
    }
    public void Confirm()
    {
        // An empty displayed message shows a warning dialog and leaves the keyboard open.
        if (scrollMessage.text_TM.text.Length == 0)
        {
            new DialogBuilder(Locale.t("LABEL_251")).Show();
        }
        else
        {            
            _CloseKeyboard();
        }
    }

    public void ResetNameField()
    {
        str = string.Empty;
        scrollMessage.Setup(str, false, false, true, true, -1);        
    }

    public override void BackPressed()
    {
        AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
        ViewController.SwitchView(ViewIndex.PREFERENCES_MAINMENU);
        base.BackPressed();
    }

    public override void RightPressed()
    {
        base.RightPressed();
        // Only checks the field and closes the keyboard; sending happens in the OK button's tap
        // handler.
        Confirm();
    }

    public override bool ShouldEnterScene()
    {
        // Clears both str and the shown message, so each entry starts blank.
        ResetNameField();
        return base.ShouldEnterScene();
    }

    public override float OnEnter()
    {        
        container.OnEnter(0, 0, 0, 0);
        return base.OnEnter();
    }

    public override void OnEnterDidFinish()
    {
        if (autoPopUpKeyboard)
            _OpenKeyboard();

        base.OnEnterDidFinish();
    }

    public override float OnExit()
    {
        container.OnExit(0, 0, 0, 0);
        autoPopUpKeyboard = true;
        return base.OnExit();
    }
}
