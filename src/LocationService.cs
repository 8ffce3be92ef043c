using System.Globalization;

/// <summary>
/// Where the player is, as far as the device's region setting tells.
/// </summary>
public class LocationService
{
	public static string countryCode = string.Empty;

	public static void RefreshLocationInfo()
	{
		countryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
	}
}
