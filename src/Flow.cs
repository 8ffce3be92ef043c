using System;

/// <summary>Steps shared by the screens' flows.</summary>
public class Flow
{
	/// <summary>A list could not be fetched: says so, and OK goes back.</summary>
	public static void NoListReturn(Action goBack)
	{
		PresetDialog.Create.Network_Failed(goBack, null).Show(false, null, false, false, null);
	}
}
