namespace NetworkSettings
{
	/// <summary>
	/// The plug-ins' keys.
	/// </summary>
	public class PluginsConfig
	{
		public const string oneSignalKey = "ONESIGNAL_APP_ID";
	}
}
