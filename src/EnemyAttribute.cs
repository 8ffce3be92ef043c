/*
 * Holds the shared base for enemy attributes: per-instance activation flags plus static tables,
 * shared by every subclass, that block attribute types and add up rate modifiers. Blocks live in
 * two parallel lists, type and rate, which every add and remove changes together so their indexes
 * stay aligned. Rate modifiers are summed per type until ReInitEnemeyAttributeRate discards them.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract partial class EnemyAttribute
{

    public bool OnGoingWaveSkill = false;

    public int WaveSkillIconId = 0;

    public EnemyAttributeType enemyAttributeType;

    public bool isDeActivated = false;
    protected bool activated = false;
    public abstract void Activate(EnemyInstance enemyInstance);
    public virtual void GetEnemeyWithSpecificAttribute(EnemyAttributeType enemeyAttributeType, ref EnemyAttribute[]  enemyAttribute, ref int[] enemyInstanceIndex, ref int counter)
    {

    }

    static List<EnemyAttributeType> blockedEnemeyAttributeType = new List<EnemyAttributeType>();
    static List<int> blockedEnemeyAttributeRate = new List<int>();

    /// <summary>
    /// Indexed by the enum's integer value, so a type whose value is 14 or more throws on add or
    /// get.
    /// </summary>
    static float[] modifyEnemeyAttributeRate = new float[14];

    public static void AddBlockEnemeyAttributeType(EnemyAttributeType type,int blockRate = -1)
    {
        blockedEnemeyAttributeType.Add(type);
        blockedEnemeyAttributeRate.Add(blockRate);
    }

    public static void ReInitEnemeyAttributeRate()
    {
        modifyEnemeyAttributeRate = new float[14];
    }

    public static void AddModifyEnemeyAttributeRate(EnemyAttributeType type,float rate)
    {
        modifyEnemeyAttributeRate[(int)type] += rate;
    }

    public static float GetModifyEnemeyAttributeRate(EnemyAttributeType type)
    {

        return modifyEnemeyAttributeRate[(int)type];
    }
    public static void RemoveAllBlockEnemeyAttributeType(EnemyAttributeType type, int blockRate = -1)
    {
        for (int i = 0; i < blockedEnemeyAttributeType.Count; i++)
        {
            if (blockedEnemeyAttributeType[i] == type && blockedEnemeyAttributeRate[i] == blockRate)
            {
                blockedEnemeyAttributeType.RemoveAt(i);
                blockedEnemeyAttributeRate.RemoveAt(i);
                // Stepping back re-checks the element that RemoveAt shifted into slot i; with
                // entries (A,-1),(A,-1), skipping this would leave the second one in place.
                i--;
            }
        }
    }
    /// <summary>
    /// Removes only the first entry matching both type and rate, undoing one add per call.
    /// </summary>
    public static void RemoveBlockEnemeyAttributeType(EnemyAttributeType type, int blockRate = -1)
    {
        for (int i = 0; i < blockedEnemeyAttributeType.Count; i++)
        {
            if (blockedEnemeyAttributeType[i] == type && blockedEnemeyAttributeRate[i] == blockRate)
            {
                blockedEnemeyAttributeType.RemoveAt(i);
                blockedEnemeyAttributeRate.RemoveAt(i);
                break;
            }
        }
    }
    /// <summary>
    /// Matches on type alone, whatever rate the entry was added with.
    /// </summary>
    public static bool HaveBlockedThisType(EnemyAttributeType type)
    {
        for (int i = 0; i < blockedEnemeyAttributeType.Count; i++)
        {
            if (blockedEnemeyAttributeType[i] == type)
                return true;
        }
        return false;
    }
    protected static bool HaveBlockedThisType(EnemyAttributeType type, ref int[] blockRate)
    {
        // Sized for every entry, then trimmed to the match count; with no match the untrimmed
        // array is left in blockRate and false is returned.
        blockRate = new int[blockedEnemeyAttributeType.Count];
        int counter = 0;
        for (int i = 0; i < blockedEnemeyAttributeType.Count; i++)
        {
            if (blockedEnemeyAttributeType[i] == type)
                blockRate[counter++] = blockedEnemeyAttributeRate[i];
        }
        if (counter != 0)
        {
            System.Array.Resize(ref blockRate, counter);
            return true;
        }
        return false;
    }
    public void SetActivted(bool input)
    {
        activated = input;
    }
}
