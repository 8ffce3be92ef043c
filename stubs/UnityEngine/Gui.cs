// Stand-in for the Unity engine's immediate-mode GUI and the other debug-display types. The host
// draws no GUI and has no pointer on it: a text area gives back its text unchanged, a button is
// never pressed. An AnimationCurve is only the curve an inspector would edit; nothing reads it.
namespace UnityEngine
{
	public static class GUI
	{
		public static string TextArea(Rect position, string text)
		{
			return text;
		}

		public static bool Button(Rect position, string text)
		{
			return false;
		}
	}

	public class AnimationCurve
	{
	}
}
