namespace NetworkSettings
{
	/// <summary>
	/// The plug-ins' keys. The game's own keys are not part of this code: the placeholder stands in.
	/// </summary>
	public class PluginsConfig
	{
		public const string oneSignalKey = "ONESIGNAL_APP_ID";
	}
}
