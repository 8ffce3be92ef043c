using System;

/// <summary>
/// Arrays used as small lists: each call returns a new array.
/// </summary>
public static class ArrayLib
{
	public static T[] Add<T>(T[] array, T item)
	{
		T[] result = new T[array.Length + 1];
		Array.Copy(array, result, array.Length);
		result[array.Length] = item;
		return result;
	}

	public static T[] RemoveAll<T>(T[] array, T item)
	{
		return Array.FindAll(array, x => !Equals(x, item));
	}
}
