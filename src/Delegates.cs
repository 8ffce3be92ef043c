/*
 * Declares delegate types that return game objects or coroutines, or answer a question about a
 * gem.
 */
using System.Collections;

public delegate ActiveSkill ActiveSkillDelegate();

/// <summary>
/// Returns a yes-or-no answer about one PuzzleGem.
/// </summary>
public delegate bool BoolDelegateGem(PuzzleGem gem);

public delegate EnemyAttribute EnemyAttributeDelegate();

public delegate EnemyTrait EnemyTraitDelegate();

public delegate FeverPointStorePattern FeverPointStorePatternDelegate();

public delegate FeverSkill FeverSkillDelegate(int typeID);

public delegate GemStatus GemStatusDelegate();

public delegate IEnumerator IEnumeratorDelegate();
