/*
 * Appends the given app id to a fixed store details address and asks Unity to open the resulting
 * URL.
 */
using UnityEngine;

public class SurveyMonkey : MonoBehaviour {
    public static void OpenStoreLink(string appStoreId) {
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + appStoreId);
    }
}
