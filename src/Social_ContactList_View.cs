/*
 * Mail contact list screen with a sortable list of helpers. When the view data carries no contact
 * list, ShouldEnterScene fetches one and re-enters the view through _ReloadView with the list
 * stored in the view data. The rows themselves come from Game.runtimeData.mailContacts, sorted by
 * the persisted sort type and then filtered. Choosing a sort option saves the type and rebuilds
 * the list from the top. Tapping a contact offers to open the mail conversation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Social_ContactList_View : ListView
{
    public const string KEY_LIST_OF_CONTACTS = "KEY_LIST_OF_CONTACTS";

    private static float _storedPosition = 0f;

    private MenuTitleBarSize _size;
    private List<Helper> listOfContacts = new List<Helper>();
    private ListViewAdapter adapter = new ListViewAdapter();
    /// <summary>
    /// The only sort types this screen offers. The first entry is the fallback.
    /// </summary>
    private List<SortType> _availableSortType = new List<SortType>()
    {
        SortType.ATTRIBUTE,
        SortType.HP,
        SortType.ATTACK,
        SortType.RECOVER,
        SortType.LAST_ONLINE,
        SortType.MAILBOX_FRIENDS_FIRST,
        SortType.MAILBOX_GUILD_MEMBERS_FIRST
    };

    private SortType _sortType
    {
        get
        {
            // The sort type is stored as an int shared in runtime data. A value outside this
            // screen's list, such as one saved by another screen, falls back to ATTRIBUTE.
            SortType storedSortType = (SortType)Game.runtimeData.currentSortingType.mailContactList;
            return _availableSortType.Contains(storedSortType) ? storedSortType : _availableSortType[0];
        }
        set
        {
            Game.runtimeData.currentSortingType.mailContactList = (int)value;
        }
    }

    private List<SortingOptions.Option> _CreateSortingOptions()
    {
        List<SortingOptions.Option> options = new List<SortingOptions.Option>();
        foreach (SortType sortType in _availableSortType)
        {
            // The loop variable is copied so each lambda captures its own sort type, whatever the
            // compiler's foreach capture rules are.
            SortType tempSortType = sortType;
            options.Add(new SortingOptions.Option(Common.GetSortingTypeName(tempSortType), () =>
            {
                _sortType = tempSortType;
                _RefreshList();
            }, 0f));
        }
        return options;
    }

    /// <summary>
    /// Expects non-null data, because the contact list is read from _viewData without a null check.
    /// </summary>
    public override void Setup(View.ViewData data = null)
    {
        base.Setup(data);
        _titleName = Locale.t("MENU_181");
        _viewData = data;
        listOfContacts = _viewData.paramObject<List<Helper>>(KEY_LIST_OF_CONTACTS);
    }

    public override void SetupTitleBar()
    {
        base.SetupTitleBar();
        SortingOptions.Setup(_CreateSortingOptions());
        titleBar.EnableButton(Common.GetSortingTypeName(_sortType), MenuTitleBar.ButtonType.LIST, () =>
        {
            SortingOptions.Prompt(true, () =>
            {
                // After the sorting prompt closes, the adapter is rebuilt and the list refreshed
                // to apply the chosen type.
                _RenewAdapter();
                _RefreshList();
            }, () => { }, FilterObject.Type.CARD);
        }, 0);
    }

    public override bool ShouldEnterScene()
    {
        // With no list yet, the view returns false so the scene is not entered. On success
        // _ReloadView switches to this same view with the fetched list, which then passes this
        // check.
        if (listOfContacts == null)
        {
            Game.GetMailContactList((List<Helper> contactList) =>
            {
                _ReloadView(contactList);
            }, () =>
            {
                Flow.NoListReturn(() =>
                {
                    // On fetch failure, back goes to the back index from the view data, or to the
                    // mailbox list by default.
                    ViewController.SwitchView(_viewData.backViewIndex != default(ViewIndex) ? _viewData.backViewIndex : ViewIndex.SOCIAL_MAILBOX_LIST, null, null);
                });
            });
            return false;
        }

        // An empty list shows a message whose only button returns to the social menu, and the
        // scene is not entered.
        if (listOfContacts.Count <= 0)
        {
            DialogBuilder builder = new DialogBuilder();
            builder.SetMessage(Locale.t("DIALOG_39"), 0f, 0f);
            builder.AddButton(Locale.t("LABEL_BACK"), () =>
            {
                ViewController.SwitchView(ViewIndex.SOCIAL_MENU, null, null);
            }, false, true, 500f, false, 0, false, false, string.Empty);
            builder.Show(false, null, false, false, null);
            return false;
        }

        _RenewAdapter();
        listPrefab = ListPrefab.Create(transform, (float position) =>
        {
            _storedPosition = position;
        });
        listPrefab.scrollAreaRect = new Rect(0f, 230f, 640f, 490f);
        listPrefab.Setup(adapter, ResourcesManager.PrefabLoader.ID.ScrollMenuOptionConversationContactList_Prefab, _storedPosition, false, ScrollAlign.LEFT, 35f, false, false);
        return base.ShouldEnterScene();
    }

    public void _ReloadView(List<Helper> mailContacts)
    {
        if (_viewData == null)
        {
            _viewData = new View.ViewData();
        }
        _viewData.setParamObject(KEY_LIST_OF_CONTACTS, mailContacts);
        ViewController.SwitchView(viewIdentifier, _viewData);
    }

    public override void BackPressed()
    {
        AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
        ViewController.SwitchView(_viewData.backViewIndex != default(ViewIndex) ? _viewData.backViewIndex : ViewIndex.SOCIAL_FRIENDMENU, null, null);
        base.BackPressed();
    }

    public override void OnItemTapped(object data, ScrollMenuOption listOption)
    {
        AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
        // Rows are built from ScrollMenuOptionFriend.Content by _RenewAdapter, so the tapped data
        // is cast back to that type.
        Helper helper = (data as ScrollMenuOptionFriend.Content).helper;
        List<CardOptions_View.Option> options = new List<CardOptions_View.Option>();
        options.Add(new CardOptions_View.Option(Locale.t("MENU_186"), () =>
        {
            Game.MailSystem.GetMails(helper.conversation, (Conversation conversation) =>
            {
                FriendChatUIController.GetInstance(conversation, (Conversation _conversation) => { });
            });
        }, false, null));
        CardOptions_View.Prompt(helper, helper.helperCard, options);
    }

    /// <summary>
    /// Replaces the adapter with a new one and updates the title button to show the current sort
    /// name. Rows are sorted first and then filtered.
    /// </summary>
    private void _RenewAdapter()
    {
        titleBar.SetButtonTitle(Common.GetSortingTypeName(_sortType));
        List<Helper> sortedContacts = Game.SortMailContacts(Game.runtimeData.mailContacts, _sortType, false);
        adapter = new ListViewAdapter();
        foreach (Helper contact in Game.GetFilteredMailContacts(sortedContacts))
        {
            adapter.Add(new ScrollMenuOptionFriend.Content(contact, _sortType), string.Empty, -1);
        }
    }

    protected void _RefreshList()
    {
        // The list jumps to the top before the rows are replaced, so a re-sorted list starts at
        // its first entry. This needs listPrefab to already exist.
        listPrefab.ForceTop();
        _RenewAdapter();
        listPrefab.Refresh(adapter, true);
    }
}
