namespace GameJSON
{
	/// <summary>
	/// The user/login reply: the user with the session that signs later requests, or an
	/// error_message (and no user) for an unknown uid.
	/// </summary>
	public class Login : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public User user;
			public string session = string.Empty;
			public SinglePlayerPVELoginData singlePlayerPVE;
		}
	}
}
