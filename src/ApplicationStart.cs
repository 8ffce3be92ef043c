/*
 * Does one-time startup work, with a static flag making any repeated Fire call return at once. It
 * seeds an empty stored story value if none exists and refreshes location. It re-registers for
 * remote notifications when over a day has passed, then clears pending local and remote
 * notifications and runs first-install actions once.
 */
using UnityEngine;
using Mix;
using OBDEZA;

public class ApplicationStart : MonoBehaviour {
  
  static bool _started = false;
  
  public static void Fire() {
    if(_started) return;
    _started = true;    
    if(!IMPlayerPrefManager.HasKey("MH_CACHE_RUNTIME_DATA_CURRENT_STORY")) {
      IMPlayerPrefManager.SetString("MH_CACHE_RUNTIME_DATA_CURRENT_STORY", string.Empty);
    }
    LocationService.RefreshLocationInfo();
     
    // Register for Remote Notifications at most once a day
    int lastSend = IMPlayerPrefManager.GetInt("GAME_LAST_NOTIFICATION_REGISTER", 0);
    int currentTime = Watchdog.GetTimeStamp();
    // With no stored value lastSend defaults to 0, so a first launch registers whenever the
    // timestamp exceeds 86400.
    if(currentTime - lastSend > 86400) {
      IMPlayerPrefManager.SetInt("GAME_LAST_NOTIFICATION_REGISTER", currentTime);
      Game.RegisterForRemoteNotifcation();
    }

    Native.Notification.CancelAllLocalNotifications(); // Clear All the Pending Notification
    Native.Notification.ClearAllRemoteNotifications();
    
    // First Install Actions
    if(Game.isFirstInstall) {
      OnFirstInstall();   
      // Clearing the flag after the actions keeps OnFirstInstall from running again.
      Game.isFirstInstall = false;
    }
  }
  
  public static void OnFirstInstall() {
    Watchdog.LogWarning("ApplicationStart.OnFirstInstall()");
    NativePlugins.CreateShortCut();     
  }

}
