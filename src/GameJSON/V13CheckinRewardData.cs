/*
 * Holds a type and value string pair, both initialised so never null.
 */
namespace GameJSON
{
	public class V13CheckinRewardData
	{
		public string type = string.Empty;

		public string value = string.Empty;
	}
}
