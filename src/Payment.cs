/*
 * Starts purchases and shows their result dialogs. PayDiamond and PayPackage go through
 * Game.Purchase and differ only in the success and failure dialogs they pick. Pay builds a hashed
 * request for NativePlugins.Pay, syncs user info when that reports back, shows a result dialog and
 * sends a revenue event. A pending result from Pay starts a shared static timer that resyncs the
 * user at intervals, treats any rise in diamonds as success, and gives up after a fixed number of
 * attempts.
 */
using UnityEngine;
using System;
using System.Timers;
using System.Collections.Generic;
using System.Security.Cryptography;

public class Payment
{
	//********************************************************************************
	public static void PayDiamond(PurchaseOption option, Action onSuccess, Action onBack)
	{

		Game.Purchase(option,
		() =>
		{
			// Success always shows the diamond dialog, whose effect flag is set by
			// _PurcahseDiamondComplete.
			_PurcahseDiamondComplete(option.diamonds, onSuccess);
		},
		onBack,
		(respondCode) => {
			// _PurchaseDiamondFail maps the failure code to a dialog, and onBack is the action
			// that dialog receives.
			_PurchaseDiamondFail(onBack, respondCode);
		});
	}

	//********************************************************************************
	public static void PayPackage(PurchaseOption option, Action onSuccess, Action onBack)
	{

		Game.Purchase(option,
		() =>
		{
			// Package success uses the package dialog, with no effect flag.
			_PurcahsePackageComplete(option.diamonds, onSuccess);
		},
		onBack,
		(respondCode) => {
			_PurchasePackageFail(onBack, respondCode);
		});
	}

	//********************************************************************************
	public static void Pay(ViewIndex viewIndex, Action onSuccess, Action onBack, int packageId = 0, int packagePrice = 0)
	{
		string url = "http://payportal.example/pay/";
		int timestamp	= Common.getTimeStamp();
		// The hash covers only uid and timestamp. packageId is added to the form afterwards, and
		// only when it is positive, so it is not part of the hash.
		Dictionary<string, object> form = new Dictionary<string, object>()
		{
			{"timestamp", timestamp},
			{"uid", 	  Game.runtimeData.user.uid},
			{"version",	  Native.SystemInformation.Version},
			{"hash", 	  Payment.GetHash(Game.runtimeData.user.uid.ToString(), timestamp.ToString())}
		};
		if (packageId > 0)
		{
			form.Add("packageId", packageId);
		}
		string replacedURL = URLBuilder.BuildURL(url, form);

		NativePlugins.Pay(replacedURL,
				  (diamonds, totalDiamonds, returnPackageId) =>
				  {
					  Game.SyncUserInfo(() =>
						{
							// The purchase counts as a diamond purchase only when both the added
							// and the total diamond figures are positive. Otherwise a zero-diamond
							// success dialog is shown, and the requested packageId, not the
							// returned one, picks which dialog.
							if (diamonds > 0 && totalDiamonds > 0)
							{
								_PurcahseComplete(diamonds, onSuccess, returnPackageId);

								Dictionary<string, string> param = new Dictionary<string, string>();
								param.Add("diamonds", diamonds.ToString());

								// Packages get 15 extra diamonds for the revenue lookup only,
								// after the dialog and the diamonds parameter are already set. For
								// example, a 60-diamond package is priced as 75: 38.99 * 75 / 60,
								// about 48.74.
								if (returnPackageId > 0) {
									diamonds += 15;
								}

								param.Add("af_revenue", _GetPriceByDiamondCount(diamonds).ToString());
								param.Add("af_currency", "USD");
								AnalyticsManager.GetInstance().TrackEvent("af_purchase", param);
							}
							else
							{
								_PurcahseComplete(0, onSuccess, packageId);
							}
						});
				  },
				  (errorMessage) => {
					  // The error message is ignored, and code 0 always leads to the generic
					  // failure dialog.
					  _PurchaseFail(onBack, 0);
				  },
				  onBack,
				  () => {
					  _PurchasePending(onSuccess, onBack);
				  });
	}

	//********************************************************************************
	private static void _PurcahsePackageComplete(int diamondCount, Action onSuccess)
	{
		PresetDialog.Create.Payment_Success_Package(diamondCount, onSuccess);
	}

	//********************************************************************************
	private static void _PurcahseComplete(int diamondCount, Action onSuccess, int packageId = 0)
	{
		// A positive packageId selects the package dialog; 0 or less selects the diamond dialog.
		if (packageId > 0)
		{
			PresetDialog.Create.Payment_Success_Package(diamondCount, onSuccess);
		}
		else {
			PresetDialog.Create.Payment_Success_Diamond(diamondCount, onSuccess);
		}
	}

	//********************************************************************************
	private static void _PurchaseFail(Action onFail, int respondCode)
	{
		switch (respondCode)
		{
		case 14:	// Receipt Invalid
			PresetDialog.Create.Payment_Failed_Receipt_Invalid_Diamond(onFail);
			break;
		case 15:	// Receipt Validation Pending
			PresetDialog.Create.Payment_Failed_Receipt_Validation_Pending_Diamond(onFail);
			break;
		default:	// -2 or any other exception
			PresetDialog.Create.Payment_Failed_Diamond(onFail);
			break;
		}
	}

	//********************************************************************************
	private static void _PurcahseDiamondComplete(int diamondCount, Action onSuccess)
	{
		bool isEffect = false;
		// The effect flag turns on once the period purchase count reaches purchaseEffectCount.
		isEffect = Game.runtimeData.user.periodPurchaseCount >= Game.runtimeData.purchaseEffectCount;

		PresetDialog.Create.Payment_Success_Diamond(diamondCount, onSuccess, isEffect);
	}

	//********************************************************************************
	public static double _GetPriceByDiamondCount(int diamondCount)
	{
		// Estimates a price from the highest tier the count reaches, scaled linearly within it: 30
		// gives 20.99, 45 gives 20.99 * 45 / 30 (about 31.49), and 0 or less gives 0. The product
		// is computed in float and then widened to double.
		double price = 0;
		if (diamondCount >= 150)
		{
			price = 84.99f * diamondCount / 150;
		}
		else if (diamondCount >= 90)
		{
			price = 54.99f * diamondCount / 90;
		}
		else if (diamondCount >= 60)
		{
			price = 38.99f * diamondCount / 60;
		}
		else if (diamondCount >= 30)
		{
			price = 20.99f * diamondCount / 30;
		}
		else if (diamondCount >= 15)
		{
			price = 11.99f * diamondCount / 15;
		}
		else if (diamondCount >= 6)
		{
			price = 4.99f * diamondCount / 6;
		}
		else if (diamondCount >= 1)
		{
			price = 0.99f * diamondCount / 1;
		}

		return price;
	}

	//********************************************************************************
	private static void _PurchaseDiamondFail(Action onFail, int respondCode)
	{
		switch (respondCode)
		{
		case 14:	// Receipt Invalid
			PresetDialog.Create.Payment_Failed_Receipt_Invalid_Diamond(onFail);
			break;
		case 15:	// Receipt Validation Pending
			PresetDialog.Create.Payment_Failed_Receipt_Validation_Pending_Diamond(onFail);
			break;
		default:	// -2 or any other exception
			PresetDialog.Create.Payment_Failed_Diamond(onFail);
			break;
		}
	}

	//********************************************************************************
	private static void _PurchasePackageFail(Action onFail, int respondCode)
	{
		switch (respondCode)
		{
		case 14:	// Receipt Invalid
			PresetDialog.Create.Payment_Failed_Receipt_Invalid_Package(onFail);
			break;
		case 15:	// Receipt Validation Pending
			PresetDialog.Create.Payment_Failed_Receipt_Validation_Pending_Package(onFail);
			break;
		default:	// -2 or any other exception
			PresetDialog.Create.Payment_Failed_Package(onFail);
			break;
		}
	}

	//********************************************************************************
	private static void _GetProductListFail(Action onFail)
	{
		PresetDialog.Create.Payment_Get_Product_List_Failed(onFail);
	}

	//********************************************************************************
	private static void _PaymentNotAvailable(Action onFail)
	{
		PresetDialog.Create.Payment_Not_Available(onFail);
	}

	//********************************************************************************
	private static void _PurchasePending(Action onSuccess, Action onFail)
	{
        Watchdog.LogWarning("[External Payment] Purchase pending");
		_PurchasePendingWaitForSuccess(Game.runtimeData.inGamePlay, onSuccess, onFail);
	}

	//********************************************************************************
	private static Timer pendingTimer;
	/// <summary>
	/// pendingTimer is shared by all pending waits; starting a new wait stops the previous timer
	/// before replacing it.
	/// </summary>
	private static void _PurchasePendingWaitForSuccess(bool inGamePlay, Action onSuccess, Action onFail)
	{
        Watchdog.LogWarning("[External Payment] Purchase pending waiting for success");
        Watchdog.LogWarning("[External Payment] inGamePlay = " + inGamePlay);
		// The diamond count is read before waiting, and any later rise over it is taken as the
		// purchase.
		int currentDiamond = Game.runtimeData.user.diamond;
        int diamondAdded = 0;

        int	 waitingAttemptCount 	= 0;
        // Values are in milliseconds: 60000 between syncs and 1200000 in total, so the attempt
        // limit is 1200000 / 60000 = 20.
        float waitingOffset 		= 60000;	// 1 minutes
        float maxWaitingSeconds 	= 1200000;	// 20 minutes

        // In gameplay, the waiting dialog appears without a callback and reappears after each
        // unsuccessful sync. On the menu, a single notice is shown, carrying onFail.
        if (inGamePlay)
        {
            PresetDialog.Create.Payment_Pending_Waiting();
        }
        else
        {
        	// On main menu, notice player to wait for a while
        	PresetDialog.Create.Payment_Pending_Notice(onFail);
        }

		if (pendingTimer != null) {
        	pendingTimer.Stop();
		}

        pendingTimer = Timer.Create(waitingOffset, () => {
        	// Timer triggers, require manual sync (due to not in gameplay)
			Watchdog.LogWarning("[External Payment] Purchase timer timeout, sync user info from server");
			Game.SyncUserInfoInBackground(() =>
			{
				// The counter and the starting diamond count are captured locals, shared by every
				// run of this timer's callback.
				waitingAttemptCount++;

				diamondAdded = Game.runtimeData.user.diamond - currentDiamond;
				Watchdog.LogWarning("[External Payment] Game.runtimeData.user.diamond = " + Game.runtimeData.user.diamond);

				if (diamondAdded > 0)
				{
					Watchdog.LogWarning("[External Payment] Success (Added: " + diamondAdded + ")");
					_PurcahseComplete(diamondAdded, onSuccess);
					if (pendingTimer != null) {
						pendingTimer.Stop();
					}
				}
				else {
					Watchdog.LogWarning("[External Payment] Sync attempted: " + waitingAttemptCount + "/" + (maxWaitingSeconds / waitingOffset));

		            // Attempts 1 to 20 keep waiting. The 21st unsuccessful sync shows the failure
		            // dialog and stops the timer.
		            if (waitingAttemptCount <= (maxWaitingSeconds / waitingOffset))
	        		{
	        			if (inGamePlay)
	        			{
	            			PresetDialog.Create.Payment_Pending_Waiting();
	            		}
	        		}
	        		else
	        		{
	        			PresetDialog.Create.Payment_Pending_Failed(onFail);
	        			if (pendingTimer != null) {
	        				pendingTimer.Stop();
	        			}
	        		}
	        	}
			});
    	}, false);
		pendingTimer.Run();
	}

	//********************************************************************************
	static void GetProductList(Action onSuccess, Action onFail)
	{
		// Sends the two failure outcomes of Game.GetPurchaseOptions to the product-list and
		// not-available dialogs; onSuccess is passed straight through.
		Game.GetPurchaseOptions(onSuccess, () =>
		{
			_GetProductListFail(onFail);
		},
		() =>
		{
			_PaymentNotAvailable(onFail);
		}, API.Mode.INSTANT);
	}

	/// <summary>
	/// The digest is MD5 over timestamp, uid and key concatenated in that order; any change to that
	/// order changes every hash.
	/// </summary>
	private static string GetHash(string uid, string timestamp)
	{
		string secretKey = string.Empty;
		secretKey = "YOUR_PAYMENT_SECRET_KEY";
		return Crypto.MD5(timestamp + uid + secretKey);
	}
}
