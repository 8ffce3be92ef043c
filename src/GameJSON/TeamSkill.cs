/*
 * Holds a skill id, an integer type, string values and a skill type.
 */
namespace GameJSON
{
	public class TeamSkill
	{
		public int skillId;

		public int type;

		public string[] typeValue;

		public int skillType;
	}
}
