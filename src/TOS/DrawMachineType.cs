namespace TOS
{
	/// <summary>The machine a card draw runs on.</summary>
	public enum DrawMachineType
	{
		NORMAL
	}
}
