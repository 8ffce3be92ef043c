/*
 * Reads a numeric player ID from a number-pad keyboard and shows it, formatted, in friendID_TM.
 * Update polls the open keyboard every frame and passes its text through updateTM, which cuts it
 * to MAXLENGTH characters, keeps only the digits and parses the result into friendID. Closing the
 * keyboard unblocks the OK button once the label has text, and OK shows a warning dialog while the
 * label is empty. ShouldEnterScene wires the buttons and clears the field before each entry.
 * _SendFriendRequest and _IsFriend check friend capacities and the user's friend list against a
 * Helper.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class Guild_Search_View : View
{
    /// <summary>
    /// Caps the typed text at 12 characters before non-digits are removed, so the ID has at most 12
    /// digits and always fits in an Int64.
    /// </summary>
    public const int MAXLENGTH = 12;

    private TouchScreenKeyboard keyboard;

    public ContainerObject container;
    public TextMesh friendID_TM;
    public Int64 friendID;
    public string str = string.Empty;
    public TapButton textField;

    public SingleButton_Prefab btn_OK;

    public TapButton wholeScreen;


    public override void Setup(View.ViewData data = null)
    {
        base.Setup(data);

        _titleName = Locale.t("LABEL_186");
    }

    public override bool ShouldEnterScene()
    {
        textField.onTap += _OpenKeyboard;
        textField.onTap += () =>
        {
            AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
        };

        btn_OK.SetUp(Locale.t("LABEL_OK"));
        btn_OK.onTap += Confirm;
        btn_OK.onTap += () =>
        {
            AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
        };


        wholeScreen.gameObject.SetActive(false);
        wholeScreen.transform.localPosition = new Vector3(wholeScreen.transform.localPosition.x, wholeScreen.transform.localPosition.y, -1500);


        ResetNameField();

        return base.ShouldEnterScene();
    }

    public void Confirm()
    {
        if (friendID_TM.text.Length == 0)
        {
            new DialogBuilder(Locale.t("LABEL_241")).Show();
        }
        else
        {
        }
    }

    /// <summary>
    /// Checks the user's own capacity first, then the target's, and sends the request only when
    /// both have room. Each outcome shows a dialog that receives onComplete, and any error code
    /// from the request shows the target-list-full dialog.
    /// </summary>
    private void _SendFriendRequest(Helper helper, Action onComplete)
    {
        if (Game.runtimeData.user.friendsCapacity <= Game.runtimeData.user.totalFriends)
            PresetDialog.Create.Social_Friends_Full(onComplete).Show();
        else
        {
            if (helper.friendsCapacity <= helper.totalFriends)
                PresetDialog.Create.Social_Target_Friends_Full(onComplete).Show();
            else
            {
                Game.SendFriendRequest(helper.uid,
                    () => PresetDialog.Create.Social_Send_Friend_Request_Complete(onComplete).Show()
                    , (errorCode) =>
                    {
                        PresetDialog.Create.Social_Friend_Request_Target_List_Full(onComplete).Show();
                    }
                    );
            }
        }
    }

    /// <summary>
    /// Scans the user's friends one by one for a matching uid and returns false when the list is
    /// empty.
    /// </summary>
    private bool _IsFriend(Int32 helperId)
    {
        foreach (Helper eachHelper in Game.runtimeData.user.friends)
        {
            if (eachHelper.uid == helperId)
                return true;
        }

        return false;
    }

    public override float OnEnter()
    {
        container.OnEnter();
        return base.OnEnter();
    }

    public override float OnExit()
    {
        container.OnExit();
        return base.OnExit();
    }

    public override void BackPressed()
    {
        AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
        ViewController.SwitchView(ViewIndex.GUILD_NONGUILD_MENU);
    }


    void Update()
    {
        if (keyboard != null)
        {
            str = keyboard.text;
            if (str.Length <= 0)
            {
                // An empty keyboard field resets the ID to 0 and blanks the label instead of
                // calling updateTM.
                friendID = 0;
                friendID_TM.text = string.Empty;
            }
            else
            {
                updateTM();
            }
            if (keyboard.done)
            {
                _CloseKeyboard();
            }
        }
    }

    public void ResetNameField()
    {
        friendID = 0;
        str = string.Empty;
        friendID_TM.text = str;
    }

    /// <summary>
    /// Keeps only the ASCII digits 0 to 9, in order. For example, "12-a34" gives "1234". Any other
    /// character, including digits from other scripts, is dropped.
    /// </summary>
    string RemoveNonNumChar(string origin)
    {
        string destination = string.Empty;
        for (int i = 0; i < origin.Length; i++)
        {
            if (origin[i] == '0'
                || origin[i] == '1'
                || origin[i] == '2'
                || origin[i] == '3'
                || origin[i] == '4'
                || origin[i] == '5'
                || origin[i] == '6'
                || origin[i] == '7'
                || origin[i] == '8'
                || origin[i] == '9'
                )
            {
                destination += origin[i];
            }
        }
        return destination;
    }
    public void updateTM()
    {
        if (str.Length > MAXLENGTH)
        {
            // Truncation happens before the digit filter. For "1a2b3c4d5e6f78", the first 12
            // characters are "1a2b3c4d5e6f", which leaves only "123456".
            str = str.Remove(MAXLENGTH, str.Length - MAXLENGTH);
        }
        str = RemoveNonNumChar(str);
        // When no digits remain the string is empty, and TryParse then sets friendID to 0.
        Int64.TryParse(str, out friendID);
        friendID_TM.text = Common.number(friendID);
    }
    void _OpenKeyboard()
    {
        // Seeds the keyboard with the current ID, or with an empty field when the ID is 0.
        keyboard = TouchScreenKeyboard.Open(this.friendID == 0 ? string.Empty : friendID.ToString(), TouchScreenKeyboardType.NumberPad);
    }

    private void _CloseKeyboard()
    {
        if (keyboard != null)
        {
            keyboard.active = false;
            keyboard = null;
        }
        checkOK();
    }

    public void checkOK()
    {
        // Unblocks OK once the label shows text; nothing in this method blocks it again.
        if (friendID_TM.text.Length > 0)
            btn_OK.IsBlocked = false;
    }

}
