/*
 * Holds a JSON object as a string-keyed dictionary of JSONNode children and renders it as compact
 * text, indented text or a binary stream. A read of a missing key returns a JSONLazyCreator tied
 * to this object instead of null. Writes turn null into JSONNull, and positional access walks the
 * dictionary's enumeration order with ElementAt. JSON.Parse forwards to JSONNode.Parse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Umeng
{
public class JSONObject : JSONNode, IEnumerable
{
    private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

    public override JSONNodeType Tag { get { return JSONNodeType.Object; } }
    public override bool IsObject { get { return true; } }

    override public JSONNode this[string aKey]
    {
        get
        {
            // A missing key is not added by the read. The returned JSONLazyCreator holds this
            // object and the key.
            if (m_Dict.ContainsKey(aKey))
                return m_Dict[aKey];
            else
                return new JSONLazyCreator(this, aKey);
        }
        set
        {
            if (value == null)
                value = new JSONNull();
            if (m_Dict.ContainsKey(aKey))
                m_Dict[aKey] = value;
            else
                m_Dict.Add(aKey, value);
        }
    }
    override public JSONNode this[int aIndex]
    {
        get
        {
            // An out-of-range index returns null here, unlike the string indexer. ElementAt walks
            // from the start, so index n takes n steps.
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return null;
            return m_Dict.ElementAt(aIndex).Value;
        }
        set
        {
            if (value == null)
                value = new JSONNull();
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return;
            string key = m_Dict.ElementAt(aIndex).Key;
            m_Dict[key] = value;
        }
    }
    override public int Count
    {
        get { return m_Dict.Count; }
    }

    override public void Add(string aKey, JSONNode aItem)
    {
        if (aItem == null)
            aItem = new JSONNull();

        // A null or empty key gets a fresh Guid string as its key. Two keyless Adds therefore make
        // two entries instead of overwriting each other.
        if (!string.IsNullOrEmpty(aKey))
        {
            if (m_Dict.ContainsKey(aKey))
                m_Dict[aKey] = aItem;
            else
                m_Dict.Add(aKey, aItem);
        }
        else
            m_Dict.Add(Guid.NewGuid().ToString(), aItem);
    }

    override public JSONNode Remove(string aKey)
    {
        if (!m_Dict.ContainsKey(aKey))
            return null;
        JSONNode tmp = m_Dict[aKey];
        m_Dict.Remove(aKey);
        return tmp;
    }

    override public JSONNode Remove(int aIndex)
    {
        if (aIndex < 0 || aIndex >= m_Dict.Count)
            return null;
        var item = m_Dict.ElementAt(aIndex);
        m_Dict.Remove(item.Key);
        return item.Value;
    }

    override public JSONNode Remove(JSONNode aNode)
    {
        try
        {
            // The match uses JSONNode's == operator. First throws when nothing matches, and the
            // catch turns that, or any other exception, into a null return.
            var item = m_Dict.Where(k => k.Value == aNode).First();
            m_Dict.Remove(item.Key);
            return aNode;
        }
        catch
        {
            return null;
        }
    }

    override public IEnumerable<JSONNode> Children
    {
        get
        {
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                yield return N.Value;
        }
    }
    public IEnumerator GetEnumerator()
    {
        foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            yield return N;
    }
    public override string ToString()
    {
        string result = "{";
        foreach (KeyValuePair<string, JSONNode> N in m_Dict)
        {
            // The separator check uses the string length. After "{" the length is 1, and after one
            // entry such as "a":1 it is 6, so a comma comes before every entry but the first.
            if (result.Length > 2)
                result += ", ";
            result += "\"" + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString();
        }
        result += "}";
        return result;
    }
    internal override string ToString(string aIndent, string aPrefix)
    {
        string result = "{ ";
        foreach (KeyValuePair<string, JSONNode> N in m_Dict)
        {
            if (result.Length > 3)
                result += ", ";
            result += "\n" + aPrefix + aIndent + "\"" + JSONNode.Escape(N.Key) + "\" : ";
            result += N.Value.ToString(aIndent, aPrefix + aIndent);
        }
        result += "\n" + aPrefix + "}";
        return result;
    }
    public override void Serialize(System.IO.BinaryWriter aWriter)
    {
        // Writes a marker byte, then the entry count, then each key followed by its node's own
        // Serialize. A reader has to consume them in that order.
        aWriter.Write((byte)2);
        aWriter.Write(m_Dict.Count);
        foreach (string K in m_Dict.Keys)
        {
            aWriter.Write(K);
            m_Dict[K].Serialize(aWriter);
        }
    }
}

public static class JSON
{
    public static JSONNode Parse(string aJSON)
    {
        return JSONNode.Parse(aJSON);
    }
}
}
