/*
 * Moves the effect at index i to pos; i must be within the array.
 */
using UnityEngine;


public class RemoveActiveSkillCDGroupEffect : MonoBehaviour
{
	public RemoveActiveSkillCDEffect[] removeActiveSkillCDEffect;
	
	public void Init(Vector3 pos, int i)
	{
		removeActiveSkillCDEffect[i].transform.position = pos;
		
	}
}
