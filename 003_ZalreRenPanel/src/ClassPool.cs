/*
 * Keeps released instances of a reference type in a list and hands them back before creating new
 * ones through the supplied factory. The reset callback, if one is given, runs on a reused
 * instance when it is taken out, not when it is stored.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

//---------------------------------------复杂类池-------------------------------//
public class ClassPool<T> where T : class
{
    private Action<T> mReset;
    private Func<T> mNew;
    private List<T> list;

    public ClassPool(Func<T> mNew, Action<T> mReset = null)
    {
        this.mNew = mNew;
        this.mReset = mReset;
        this.list = new List<T>();
    }

    public T New()
    {
        if (list.Count == 0)
        {

            return mNew();
        }

        var t = list[0];
        if (mReset != null)
        {
            mReset(t);
        }

        // Remove takes out the first matching entry, which is the one just read from index 0.
        list.Remove(t);
        return t;
    }

    public void Store(T t)
    {
        list.Add(t);
    }

    public void Clear()
    {
        list.Clear();
    }
}
