using System.Collections.Generic;

namespace GameJSON
{
	/// <summary>The mail/contacts reply: the players the user has mail with.</summary>
	public class MailContactList : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public List<Helper> contacts = new List<Helper>();
		}
	}
}
