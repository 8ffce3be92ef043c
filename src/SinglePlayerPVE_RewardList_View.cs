/*
 * List screen for single-player PVE rewards. On entry it builds list rows from the controller's
 * rewardAvailable and shows the current score in the title bar. Tapping a row opens a buy dialog
 * that checks the score and inventory space, then either purchases through UserPurchaseReward or
 * hands off to the multi-purchase shop view. A successful purchase reloads the reward list, then
 * shows either a lucky-draw result view or a chain of purchase cutscenes. The static lists and the
 * stored scroll position outlive each instance, so they carry over between visits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SinglePlayerPVE_RewardList_View : ListView
{
    public const string KEY = "KEY_SINGLEPLAYERPVE_REWARD";
    public const string SELECTEDREWARD_KEY = "KEY_SELECTEDREWARD";
    public const int MULTILUCKYDRAWAMOUNT = 10;

    /// <summary>
    /// Static, so the scroll offset reported by the list is restored the next time this view is
    /// built.
    /// </summary>
    private static float _storedPosition = 0f;

    /// <summary>
    /// Static lists that are reset at the start of every purchase. The multi lucky-draw result
    /// reads the card and monster ID lists when building its Luckydraw.
    /// </summary>
    public static List<SinglePlayerPVERewardItem> rewardItemlist = new List<SinglePlayerPVERewardItem>();
    public static List<int> rewardList_stackableMonsterIds = new List<int>();
    public static List<int> rewardList_cardIds = new List<int>();

    private bool _lastReward;
    private MenuTitleBarSize _titleSize;

    public ResourcesManager.TextureLoader.LiquidableAssets[] liquidableAssets;

    public override void Setup(View.ViewData data)
    {
        // The title is set before base.Setup runs, so the base setup already sees it.
        _titleName = Locale.t("MENU_208");
        base.Setup(data);
    }

    /// <summary>
    /// Requires SetRewardList to have been called first, because rewardAvailable is read without a
    /// null check.
    /// </summary>
    public override bool ShouldEnterScene()
    {
        ListViewAdapter adapter = new ListViewAdapter();
        _lastReward = SinglePlayerPVEController.getInstance().rewardAvailable.Length == 1;
        foreach (SinglePlayerPVERewardItem reward in SinglePlayerPVEController.getInstance().rewardAvailable)
        {
            adapter.Add(reward, string.Empty, -1);
        }

        listPrefab = ListPrefab.Create(transform, (float position) =>
        {
            _storedPosition = position;
        });
        listPrefab.scrollAreaRect = new Rect(0f, 260f, 640f, 490f);
        listPrefab.Setup(adapter, ResourcesManager.PrefabLoader.ID.ScrollMenuOptionSinglePlayerPVEReward_Prefab, _storedPosition, false, ScrollAlign.LEFT, 35f, false, false);

        // Scroll lock hooks are registered globally here. OnExitDidFinish clears them so they do
        // not outlive this view.
        ViewController.SetOnLockScroll(() =>
        {
            if (listPrefab != null)
            {
                listPrefab.SetScrollLock(true);
            }
        });
        ViewController.SetOnUnlockScroll(() =>
        {
            if (listPrefab != null)
            {
                listPrefab.SetScrollLock(false);
            }
        });

        _titleSize = ResourcesManager.PrefabLoader.Load<MenuTitleBarSize>(ResourcesManager.PrefabLoader.ID.MenuTitleBarSize_Prefab, titleBar.transform, new Vector3(-250f, -85f, -30f));
        _titleSize.Setup(SinglePlayerPVEController.getInstance().totalSinglePlayerPVEScore.ToString(), "KILL_MONSTER_GAIN_SCORE", false);
        // Tapping the score badge fades out the music and shows an explanatory animation with an
        // owl dialog. Closing the dialog fades the music back in and destroys the animation
        // object.
        _titleSize.button.onTap += () =>
        {
            AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
            AudioController.bgm.FadeOut(null);

            StoryItem_Animation storyItem = ResourcesManager.PrefabLoader.Load<StoryItem_Animation>(ResourcesManager.PrefabLoader.ID.StoryItem_Animation_Prefab);
            storyItem.transform.parent = transform;
            storyItem.transform.localPosition = new Vector3(320f, -480f, -3000f);
            storyItem.transform.localScale = Vector3.one;
            storyItem.Setup(MenuIcon.IconType.KILL_MONSTER_GAIN_SCORE);

            _CreateOwlDialog(Locale.t("DIALOG_492"), false, new Rect(320f, 480f, 0f, 0f), true, () =>
            {
                AudioController.bgm.FadeIn(null);
                UnityEngine.Object.Destroy(storyItem.gameObject);
            });
        };

        return base.ShouldEnterScene();
    }

    public override void OnItemTapped(object data, ScrollMenuOption listOption)
    {
        Debug.Log("[Single Player PVE Reward List] On Item Tapped");
        SinglePlayerPVERewardItem reward = (SinglePlayerPVERewardItem)data;
        // Rows with nothing left are rejected with a block sound, unless the reward is flagged as
        // unlimited.
        if (reward.remaining <= 0 && !reward.isInfiniteAmount)
        {
            AudioController.sfx.Play(TOS.SfxId.MENUITEM_BLOCK);
            return;
        }
        AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
        DisplayBuyItemDialog(reward);
    }

    /// <summary>
    /// Builds a dialog with a preview row, a confirm button, an optional multi-purchase button and
    /// a cancel button. The confirm and cancel buttons both close the preview row through
    /// OnExitDidFinish.
    /// </summary>
    public void DisplayBuyItemDialog(SinglePlayerPVERewardItem _selectedReward)
    {
        ScrollMenuOptionSinglePlayerPVEReward smo = ResourcesManager.PrefabLoader.Load<ScrollMenuOptionSinglePlayerPVEReward>(ResourcesManager.PrefabLoader.ID.ScrollMenuOptionSinglePlayerPVEReward_Prefab);
        smo.Init(_selectedReward, false);
        smo.SetEnableIconTouch(false);

        DialogBuilder builder = new DialogBuilder();
        builder.SetTitle(Locale.t("DIALOG_496"), 0f, 0f);
        builder.AddSubView(smo.gameObject);
        builder.SetMessage(_selectedReward.merchandiseDialogMessage, 0f, 0f);

        int itemAmount = 1;
        if (_selectedReward.canMultiplePurchase && _selectedReward.merchandiseType == TOS.RewardType.MIXED_LUCKYDRAW)
        {
            // The amount is the score divided by one unit's price, truncated and clamped to 0..10.
            // Example: a score of 2500 at price 300 gives 8.33, which becomes 8, so the title
            // shows 8. A score of 5000 gives 16, which is clamped to 10.
            itemAmount = Mathf.Clamp((int)((float)SinglePlayerPVEController.getInstance().totalSinglePlayerPVEScore / (float)_selectedReward.price), 0, MULTILUCKYDRAWAMOUNT);
            if (itemAmount <= 0)
            {
                // Zero affordable draws aborts before any dialog is shown.
                DisplayInsufficientScoreDialog();
                return;
            }
            if (itemAmount < MULTILUCKYDRAWAMOUNT)
            {
                builder.SetTitle(Locale.t("DIALOG_1087", new object[] { "@num", itemAmount }), 0f, 0f);
            }
        }

        builder.AddButton(Locale.t("DIALOG_497"), () =>
        {
            smo.OnExitDidFinish();
            // The score is compared against one unit's price, and then each inventory type is
            // checked for space.
            if (SinglePlayerPVEController.getInstance().totalSinglePlayerPVEScore < _selectedReward.price)
            {
                DisplayInsufficientScoreDialog();
                return;
            }
            if (_selectedReward.merchandiseType == TOS.RewardType.CARD && Game.runtimeData.user.inventory.isFull)
            {
                DisplayInsufficientInventorySpace();
                return;
            }
            // Rewards that add runes need free space in the rune inventory.
            if (_selectedReward.merchandiseType == TOS.RewardType.RUNE_CUSTOM || _selectedReward.merchandiseType == TOS.RewardType.RUNE_INVENTORY)
            {
                if (Game.runtimeData.user.runesInventory.isFull)
                {
                    DisplayInsufficientInventorySpace();
                    return;
                }
            }
            if (_selectedReward.merchandiseType == TOS.RewardType.RUNE_ESSENCE && Game.runtimeData.user.runesEssenceInventory.isFull)
            {
                DisplayInsufficientInventorySpace();
                return;
            }
            UserPurchaseReward(_selectedReward, itemAmount);
        }, false, true, 500f, false, 0, !_selectedReward.canBePurchased, false, string.Empty);

        if (_selectedReward.canMultiplePurchase)
        {
            // Multi-purchase is offered when more than one unit remains or the total is -1, which
            // the code treats as unlimited. Mixed lucky draws are excluded because the confirm
            // button above already buys several of them.
            if (_selectedReward.remaining > 1 || _selectedReward.total == -1)
            {
                if (_selectedReward.merchandiseType != TOS.RewardType.MIXED_LUCKYDRAW)
                {
                    SinglePlayerPVERewardItem selectedMultiMerchandise = _selectedReward;
                    if (selectedMultiMerchandise.total == -1)
                    {
                        // For an unlimited reward, remaining is set to the shop's per-purchase
                        // limit so the multi-purchase view has a cap.
                        selectedMultiMerchandise.remaining = Shop_Merchant_Multi_Purchase_View.itemBuyLimit;
                    }
                    builder.AddButton(Locale.t("LABEL_1038"), () =>
                    {
                        if (_selectedReward.merchandiseType == TOS.RewardType.CARD && Game.runtimeData.user.inventory.isFull)
                        {
                            DisplayInsufficientInventorySpace();
                        }
                        else
                        {
                            Game.runtimeData.selectedMerchandise = selectedMultiMerchandise;
                            View.ViewData purchaseViewData = new View.ViewData();
                            // Mode 2 and a back index pointing to the PVE main view tell the
                            // multi-purchase view where to return.
                            purchaseViewData.setParamInt("ShopMode", 2);
                            purchaseViewData.backViewIndex = ViewIndex.SINGLE_PLAYER_PVE_MAIN;
                            ViewController.SwitchView(ViewIndex.SHOP_MERCHANT_MULTI_PURCHASE, purchaseViewData);
                        }
                    }, false, true, 500f, false, 0, !selectedMultiMerchandise.canBePurchased, false, string.Empty);
                }
            }
        }

        builder.AddButton(Locale.t("LABEL_CANCEL"), () =>
        {
            smo.OnExitDidFinish();
        }, false, true, 500f, false, 0, false, false, string.Empty);
        builder.Show(false, null, false, false, null);
    }

    private void DisplayInsufficientScoreDialog()
    {
        DialogBuilder builder = new DialogBuilder();
        builder.SetTitle(Locale.t("DIALOG_493"), 0f, 0f);
        builder.AddButton(Locale.t("LABEL_OK"), () => { }, false, true, 500f, false, 0, false, false, string.Empty);
        builder.Show(false, null, false, false, null);
    }

    private void DisplayInsufficientInventorySpace()
    {
        // After the inventory prompt finishes, the merchandise list is reloaded before returning
        // to this reward list with the same view data. A network failure sends the user to the PVE
        // main view instead.
        new InventoryRequire(() =>
        {
            ViewController.SwitchView(() =>
            {
                Game.GetMerchandiseList(() =>
                {
                    ViewController.SwitchView(ViewIndex.SINGLE_PLAYER_PVE_REWARD_LIST, viewData);
                }, () =>
                {
                    PresetDialog.Create.Network_Failed(() =>
                    {
                        ViewController.SwitchView(ViewIndex.SINGLE_PLAYER_PVE_MAIN, null, null);
                    }, null).Show(false, null, false, false, null);
                });
            });
        });
    }

    /// <summary>
    /// Public entry point to the purchase flow, so other views can start a purchase without the
    /// dialog checks.
    /// </summary>
    public void PurchaseReward(SinglePlayerPVERewardItem selectedReward, int itemAmount = 1)
    {
        UserPurchaseReward(selectedReward, itemAmount);
    }

    private void UserPurchaseReward(SinglePlayerPVERewardItem selectedReward, int itemAmount = 1)
    {
        // The flag is set and the static result lists are reset before the request is sent.
        Game.runtimeData.singlePlayerPVEEnterFromUserPurchase = true;
        rewardItemlist = new List<SinglePlayerPVERewardItem>();
        rewardList_cardIds = new List<int>();
        rewardList_stackableMonsterIds = new List<int>();

        // Price and ID are captured now and written back onto selectedReward before it is passed
        // to the result view.
        int selectedRewardPrice = selectedReward.price;
        string selectRewardMerchandiseID = selectedReward.merchandiseID;

        Action onPurchaseSuccess = () =>
        {
            ViewController.SwitchView(() =>
            {
                // The reward list is fetched again so the controller's score and items reflect the
                // purchase before any result is shown.
                Game.GetSinglePlayerPVERewardList(() =>
                {
                    ViewController.waiting = false;
                    // A multi lucky draw goes to the shared draw-result view. It passes this view
                    // and the reward so that view can return here or repeat the draw. Every other
                    // purchase plays cutscenes.
                    if (selectedReward.merchandiseType == TOS.RewardType.MIXED_LUCKYDRAW && itemAmount > 1)
                    {
                        Luckydraw luckydraw = new Luckydraw(TOS.DrawMachineType.NORMAL, rewardList_cardIds, rewardList_stackableMonsterIds, 0, 0, viewIdentifier, false, Game.runtimeData.drawMachineEffectType, false, false);
                        View.ViewData resultViewData = new View.ViewData();
                        luckydraw.drawCardType = Luckydraw.DrawCardType.SinglePlayerPVE;
                        luckydraw.canSkip = true;
                        selectedReward.merchandiseID = selectRewardMerchandiseID;
                        selectedReward.price = selectedRewardPrice;
                        resultViewData.setParamObject("KEY_LUCKYDRAW_OBJECT", luckydraw);
                        resultViewData.setParamObject(KEY, this);
                        resultViewData.setParamObject(SELECTEDREWARD_KEY, selectedReward);
                        ViewController.SwitchView(ViewIndex.SHOP_DRAWCARDS_RESULT, resultViewData);
                    }
                    else
                    {
                        DisplayPurchanseCutScene(selectedReward, 0);
                    }
                }, () =>
                {
                    DialogBuilder.Hide();
                    DialogBuilder builder = new DialogBuilder();
                    builder.SetMessage(Locale.t("DIALOG_490"), 0f, 0f);
                    builder.AddButton(Locale.t("DIALOG_491"), () =>
                    {
                        Core.DailyUpdate(true);
                    }, false, true, 500f, false, 0, false, false, string.Empty);
                    builder.Show(false, null, false, false, null);
                }, () =>
                {
                    PresetDialog.Create.Network_Failed(() =>
                    {
                        ViewController.SwitchView(ViewIndex.SINGLE_PLAYER_PVE_MAIN, null, null);
                    }, null).Show(false, null, false, false, null);
                });
            });
        };

        Action onPurchaseExpired = () =>
        {
            _OnExpired();
        };

        Game.PurchaseSinglePlayerPVEReward(selectedReward, onPurchaseSuccess, onPurchaseExpired, null, itemAmount);
    }

    /// <summary>
    /// Plays one cutscene per item in the merchandise, chaining through its completion callback by
    /// recursion. Example: with 3 items it plays index 0, 1 and 2, then re-enters this view. The
    /// item list must not be empty, because index 0 is read without a check.
    /// </summary>
    private void DisplayPurchanseCutScene(SinglePlayerPVERewardItem merchandise, int index)
    {
        CutsceneAnimationController.Create.Purchase(merchandise.listOfItemInThisMerchandise[index], () =>
        {
            index++;
            if (index < merchandise.listOfItemInThisMerchandise.Count)
            {
                DisplayPurchanseCutScene(merchandise, index);
            }
            else
            {
                ViewController.SwitchView(viewIdentifier, null, null);
            }
        }, false);
    }

    private void _OnExpired()
    {
        DialogBuilder builder = new DialogBuilder();
        builder.SetTitle(Locale.t("DIALOG_416"), 0f, 0f);
        builder.SetMessage(Locale.t("DIALOG_417"), 0f, 0f);
        builder.AddButton(Locale.t("LABEL_OK"), () =>
        {
            ViewController.SwitchView(viewIdentifier, null, null);
        }, false, true, 500f, false, 0, false, false, string.Empty);
        builder.Show(false, null, false, false, null);
    }

    private void OnDestroy()
    {
        // Textures stay loaded when moving to another PVE screen that uses them, and are unloaded
        // for any other destination.
        switch (ViewController.nextViewIndex)
        {
            case ViewIndex.SINGLE_PLAYER_PVE_MAIN:
            case ViewIndex.SINGLE_PLAYER_PVE_NEW_MSSIONS:
            case ViewIndex.SINGLE_PLAYER_PVE_REWARD_LIST:
                break;
            default:
                _UnloadAssets();
                break;
        }
    }

    public override void OnExitDidFinish()
    {
        if (_titleSize != null)
        {
            // The title size badge is re-parented to this view so it is handled along with this
            // view's own objects.
            _titleSize.transform.parent = transform;
        }
        ViewController.SetOnLockScroll(null);
        ViewController.SetOnUnlockScroll(null);
        base.OnExitDidFinish();
    }

    public override void BackPressed()
    {
        AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
        // A back index set in the view data wins. Otherwise back goes to the PVE main view.
        if (_viewData != null && _viewData.backViewIndex != default(ViewIndex))
        {
            ViewController.SwitchView(_viewData.backViewIndex, null, null);
            base.BackPressed();
            return;
        }
        ViewController.SwitchView(ViewIndex.SINGLE_PLAYER_PVE_MAIN, null, null);
        base.BackPressed();
    }

    private void _CheckAssets()
    {
        ResourcesManager.TextureLoader.LoadUIMaterialsTextures(liquidableAssets, false);
    }

    private void _UnloadAssets()
    {
        ResourcesManager.TextureLoader.UnloadUIMaterialsTextures(liquidableAssets, true);
    }
}
