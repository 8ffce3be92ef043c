/*
 * Carries one integer for an achievement; the empty constructor leaves it zero.
 */
using UnityEngine;

public class AchievementData {

	public int i;

	public AchievementData() { }

	public AchievementData(int num){
        i = num;
    }
}
