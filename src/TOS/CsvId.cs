namespace TOS
{
	/// <summary>
	/// The game's CSV tables; Binary is the one kept in binary form.
	/// </summary>
	public enum CsvId
	{
		LOCALE,
		Binary
	}
}
