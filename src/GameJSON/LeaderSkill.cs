/*
 * Holds a single skill id as a public field, nothing more.
 */
namespace GameJSON
{
	public class LeaderSkill
	{
		public int skillId;
	}
}
