namespace RestoreFlow
{
	/// <summary>
	/// The interrupted match read back from the saved restore data: its floor and wave. isReady once
	/// it has been read.
	/// </summary>
	public class RestoreGameplay
	{
		public static bool isReady = false;
		public static int floorId;
		public static int wave;
	}
}
