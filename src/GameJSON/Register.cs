namespace GameJSON
{
	/// <summary>
	/// The user/register reply: the uid of the new user.
	/// </summary>
	public class Register : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public int uid;
		}
	}
}
