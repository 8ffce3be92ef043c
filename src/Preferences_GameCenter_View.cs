/*
 * Builds a two-entry Game Center list whose entries pass Social.ShowLeaderboardUI or
 * Social.ShowAchievementsUI to Game.GameCenter_Auth as a callback. Scroll position is kept in a
 * static field, which ListPrefab's callback updates and Setup reads back.
 */
using UnityEngine;
using TOS;

public class Preferences_GameCenter_View : ListView
{
    /// <summary>
    /// Static, so the scroll position outlives any single view instance and is restored on the next
    /// Setup.
    /// </summary>
    private static float _storedPosition = 0;

    public Preferences_GameCenter_View() :
        base()
    {
    }

    public override void Setup(View.ViewData data = null)
    {
        base.Setup(data);

        _titleName = "Game Center";
        ListViewAdapter adapter = new ListViewAdapter();

        adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_65"), -1, false),
          () =>
          {
              Game.GameCenter_Auth(() => { Social.ShowLeaderboardUI(); }, false);
          });

        adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_66"), -1, false),
          () =>
          {
              Game.GameCenter_Auth(() => { Social.ShowAchievementsUI(); }, false);
          });

        listPrefab = ListPrefab.Create(transform, (position) =>
        {
            _storedPosition = position;
        });

        // Passing _storedPosition reopens the list at its last recorded scroll position, or at 0
        // the first time.
        listPrefab.Setup(adapter, ResourcesManager.PrefabLoader.ID.ScrollMenuOptionBasic_Prefab, _storedPosition);
    }

    public override void BackPressed()
    {
        AudioController.sfx.Play(SfxId.BACK_PRESS);
        ViewController.SwitchView(ViewIndex.PREFERENCES_MAINMENU);
        base.BackPressed();
    }

    public override void OnItemTapped(object data, ScrollMenuOption listOption)
    {
        AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
    }
}
