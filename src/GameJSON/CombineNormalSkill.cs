/*
 * Holds one skill record as public fields, with no logic of its own.
 */
namespace GameJSON
{
	public class CombineNormalSkill
	{
		public int skillId;

		public int baseMonsterId;

		public int minLevel;

		public string type;

		public int[] typeValue;

		public int[] normalSkillIds;
	}
}
