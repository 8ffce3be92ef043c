/*
 * Keeps keyed modifiers for a base value of a struct type T: additive, multiplicative and absolute
 * entries, each tied to a caller-supplied key object so it can be removed later. Subclasses supply
 * Sum and Mul for T and compute the final figure in Value. The value lists and key lists are
 * parallel and stay index-aligned through Add, Multiply, SetAbs and Remove. Reset clears every
 * modifier but keeps the original value and the isAddThenMul flag.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public abstract class ManagedObscuredType<T> where T : struct
{
    protected readonly T _oriValue;
    protected readonly ObscuredBool _isAddThenMul;
    public abstract T Value();

    protected List<T> _addVal = new List<T>();
    protected List<object> _addKeys = new List<object>();

    protected List<T> _mulVal = new List<T>();
    protected List<object> _mulKeys = new List<object>();

    protected List<T> _absVal = new List<T>();
    protected List<object> _absKeys = new List<object>();
    protected List<ObscuredInt> _absPriority = new List<ObscuredInt>();

    protected abstract T Sum(T a, T b);
    protected abstract T Mul(T a, T b);

    protected ManagedObscuredType(T initVal, bool isAddThenMul)
    {
        _oriValue = initVal;
        _isAddThenMul = isAddThenMul;
    }

    public void Reset()
    {
        _addVal.Clear();
        _addKeys.Clear();
        _mulVal.Clear();
        _mulKeys.Clear();
        _absVal.Clear();
        _absKeys.Clear();
        _absPriority.Clear();
    }

    public void Add(T val, object key)
    {
        // A key that is already present folds the new amount into its entry with Sum, so adding 3
        // then 4 under one key stores 7; a new key appends a paired value and key.
        int index = _addKeys.IndexOf(key);
        if (index != -1)
        {
            _addVal[index] = Sum(_addVal[index], val);
        }
        else
        {
            _addVal.Add(val);
            _addKeys.Add(key);
        }
    }

    public void Multiply(T val, object key)
    {
        int index = _mulKeys.IndexOf(key);
        if (index != -1)
        {
            _mulVal[index] = Mul(_mulVal[index], val);
        }
        else
        {
            _mulVal.Add(val);
            _mulKeys.Add(key);
        }
    }

    /// <summary>
    /// Absolute entries match on both key and priority, so one key may hold several priorities.
    /// Keys are compared with object ==, which is reference identity, whereas Add and Multiply use
    /// IndexOf.
    /// </summary>
    public void SetAbs(T val, int priority, object key)
    {
        for (int i = 0; i < _absKeys.Count; i++)
        {
            if (_absKeys[i] == key && _absPriority[i] == priority)
            {
                _absVal[i] = val;
                return;
            }
        }

        _absVal.Add(val);
        _absPriority.Add(priority);
        _absKeys.Add(key);
    }

    /// <summary>
    /// Removes at most one entry from each of the add, multiply and absolute lists. The absolute
    /// list drops the first entry whose key matches, whatever its priority.
    /// </summary>
    public void Remove(object key)
    {
        
        int index = _addKeys.IndexOf(key);
        if (index != -1)
        {
            _addKeys.RemoveAt(index);
            _addVal.RemoveAt(index);
        }

        index = _mulKeys.IndexOf(key);
        if (index != -1)
        {
            _mulKeys.RemoveAt(index);
            _mulVal.RemoveAt(index);
        }

        for (int i = 0; i < _absKeys.Count; i++)
        {
            if (_absKeys[i] == key)
            {
                _absKeys.RemoveAt(i);
                _absPriority.RemoveAt(i);
                _absVal.RemoveAt(i);
                break;
            }
        }
    }
}
