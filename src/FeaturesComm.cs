/*
 * Maps each feature enum value to a fixed key string and reports whether a feature is limited by
 * looking that key up in the runtime list of limited features. Both filter overloads end in the
 * same list lookup, and the enum overload only adds the key translation first.
 */
using UnityEngine;


public class FeaturesComm : MonoBehaviour
{
    public enum FeaturersEnum
    {
        FEATURES_NONE =0,
        SCREEN_RECORD,
        FACE_CAMERA_RECORD,
        GUILD_SHOW_ROOM,
        FB_INVITE,
        FB_APP_USER_INVITE,
        CARD_VIEW_AUDIO
    }

    public static string NONE_FEATURES_DEFINE_STRING = "";
    public static string FACE_CAMERA_DEFINE_STRING = "face_camera";
    public static string SCREEN_RECORD_DEFINE_STRING = "screen_record";
	public static string GUILD_SHOW_ROOM_DEFINE_STRING = "guild_showroom";
	public static string FB_INVITE_STRING = "facebook_invite";
	public static string FB_APP_USER_INVITE_STRING = "facebook_app_user_invite";
    public static string CARD_VIEW_PLAY_AUDIO_STRING = "card_view_audio";

    /// <summary>
    /// Values with no case of their own fall to the default branch, so FEATURES_NONE and any enum
    /// value added later without a case yield an empty string instead of throwing.
    /// </summary>
    public static string GetFeaturesString(FeaturersEnum features)
    {
        switch(features)
        {
            case FeaturersEnum.FACE_CAMERA_RECORD:
                return FACE_CAMERA_DEFINE_STRING;
            case FeaturersEnum.SCREEN_RECORD:
                return SCREEN_RECORD_DEFINE_STRING;
			case FeaturersEnum.GUILD_SHOW_ROOM:
				return GUILD_SHOW_ROOM_DEFINE_STRING;
			case FeaturersEnum.FB_INVITE:
				return FB_INVITE_STRING;
			case FeaturersEnum.FB_APP_USER_INVITE:
				return FB_APP_USER_INVITE_STRING;
            case FeaturersEnum.CARD_VIEW_AUDIO:
                return CARD_VIEW_PLAY_AUDIO_STRING;
            case FeaturersEnum.FEATURES_NONE:
            default:
                return string.Empty;
        }
    }

    public static bool isFeaturesFiltered(FeaturersEnum features)
    {
       // A new enum value without a case in GetFeaturesString is looked up as an empty key, not as
       // a key of its own.
       return Game.runtimeData.featuresLimitedList.Contains(GetFeaturesString(features));
    }

    public static bool isFeaturesFiltered(string featuresString)
    {
        return Game.runtimeData.featuresLimitedList.Contains(featuresString);
    }

}
