using System.Collections.Generic;

namespace GameJSON
{
	/// <summary>The mail/get reply: a conversation's mails, oldest first.</summary>
	public class MailList : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public List<string> mails = new List<string>();
		}
	}
}
