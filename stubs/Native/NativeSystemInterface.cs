// Stand-in for the native system interface plug-in (NativeSystemInterface): what the device
// reports about itself. This host counts as a high-end device.
namespace NativeSystemInterface
{
	public static class SystemInformation
	{
		public static bool IsLowEndDevice { get { return false; } }
	}
}
