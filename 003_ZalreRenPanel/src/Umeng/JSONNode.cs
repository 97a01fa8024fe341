/*
 * Parses JSON text into a tree of nodes and writes the tree back out as text or as a tagged binary
 * stream. Parse walks the text with one index that it shares, by ref, with ParseValue,
 * ParseString, Expect and Word. Each helper moves the index past what it consumed and throws a
 * FormatException at the first mismatch. Containers store their children as nodes. Reading a
 * missing index or key on an array gives a JSONLazyCreator, which attaches a new container to its
 * parent only when a value is first set through it. Serialize writes each node's tag byte and then
 * its payload, with the child count written before the children.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Umeng
{
/// <summary>
/// The numeric values are the tag bytes that Serialize writes, so renumbering a member changes the
/// binary format.
/// </summary>
public enum JSONNodeType
{
    Array = 1,
    Object = 2,
    String = 3,
    Number = 4,
    NullValue = 5,
    Boolean = 6,
    /// <summary>
    /// None is the tag of JSONLazyCreator, whose Serialize writes nothing at all, not even this
    /// tag.
    /// </summary>
    None = 7,
}

/// <summary>
/// A node of a parsed JSON document (SimpleJSON style): objects and arrays hold child nodes, the
/// other kinds one value. Container members do nothing on value nodes.
/// </summary>
public abstract class JSONNode
{
    public abstract JSONNodeType Tag { get; }

    public virtual bool IsObject { get { return false; } }
    public virtual bool IsArray { get { return false; } }

    public virtual JSONNode this[int aIndex] { get { return null; } set { } }
    public virtual JSONNode this[string aKey] { get { return null; } set { } }

    public virtual string Value { get { return ""; } set { } }
    public virtual int Count { get { return 0; } }

    public virtual void Add(string aKey, JSONNode aItem) { }
    /// <summary>
    /// The unkeyed Add passes "" as the key to the keyed overload; JSONArray's override ignores the
    /// key and appends.
    /// </summary>
    public virtual void Add(JSONNode aItem) { Add("", aItem); }

    public virtual JSONNode Remove(string aKey) { return null; }
    public virtual JSONNode Remove(int aIndex) { return null; }
    /// <summary>
    /// The argument comes back unchanged whether or not anything was removed, so the result cannot
    /// tell the caller that the node was found.
    /// </summary>
    public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

    /// <summary>
    /// An empty iterator, not null, so foreach over Children of a value node runs zero times.
    /// </summary>
    public virtual IEnumerable<JSONNode> Children { get { yield break; } }

    /// <summary>
    /// ToString() calls ToString("", ""), and the base ToString(indent, prefix) calls ToString()
    /// again, so a subclass must override at least one of the two or the pair recurses without end.
    /// </summary>
    public override string ToString() { return ToString("", ""); }
    internal virtual string ToString(string aIndent, string aPrefix) { return ToString(); }

    /// <summary>
    /// Writes the node as a tag byte and its content.
    /// </summary>
    public abstract void Serialize(BinaryWriter aWriter);

    internal static string Escape(string aText)
    {
        var result = new StringBuilder();
        foreach (char c in aText)
        {
            switch (c)
            {
                case '\\': result.Append("\\\\"); break;
                case '\"': result.Append("\\\""); break;
                case '\n': result.Append("\\n"); break;
                case '\r': result.Append("\\r"); break;
                case '\t': result.Append("\\t"); break;
                case '\b': result.Append("\\b"); break;
                case '\f': result.Append("\\f"); break;
                default:
                    if (c < ' ')
                        result.Append("\\u").Append(((int)c).ToString("X4"));
                    else
                        result.Append(c);
                    break;
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Parses a JSON text; a malformed text throws a FormatException.
    /// </summary>
    public static JSONNode Parse(string aJSON)
    {
        // i is the one cursor that every parse helper reads and moves forward.
        int i = 0;
        JSONNode node = ParseValue(aJSON, ref i);
        // After the root value only whitespace may follow: "[1] x" parses the array, skips the
        // space and throws at the index of x.
        SkipSpace(aJSON, ref i);
        if (i != aJSON.Length)
            throw new FormatException("JSON: unexpected text at " + i);
        return node;
    }

    static void SkipSpace(string s, ref int i)
    {
        while (i < s.Length && char.IsWhiteSpace(s[i]))
            i++;
    }

    static JSONNode ParseValue(string s, ref int i)
    {
        // Leading whitespace is skipped first, so an empty or all-space input throws "unexpected
        // end" here.
        SkipSpace(s, ref i);
        if (i >= s.Length)
            throw new FormatException("JSON: unexpected end");
        char c = s[i];
        if (c == '{')
        {
            var obj = new JSONObject();
            i++;
            SkipSpace(s, ref i);
            // The empty object "{}" is handled before the loop, because the loop requires a quoted
            // key first.
            if (i < s.Length && s[i] == '}') { i++; return obj; }
            while (true)
            {
                SkipSpace(s, ref i);
                // Keys must be quoted strings: ParseString begins with Expect('"'), so an unquoted
                // key throws there.
                string key = ParseString(s, ref i);
                SkipSpace(s, ref i);
                Expect(s, ref i, ':');
                obj.Add(key, ParseValue(s, ref i));
                SkipSpace(s, ref i);
                // A comma continues with the next member, and anything else must be the closing
                // brace. A trailing comma, as in {"a":1,}, fails because the loop then expects a
                // quoted key and finds '}'.
                if (i < s.Length && s[i] == ',') { i++; continue; }
                Expect(s, ref i, '}');
                return obj;
            }
        }
        if (c == '[')
        {
            var array = new JSONArray();
            i++;
            SkipSpace(s, ref i);
            // As with objects, "[]" returns early. In "[1,]" the next ParseValue meets ']', which
            // is neither a literal nor a number character, and throws.
            if (i < s.Length && s[i] == ']') { i++; return array; }
            while (true)
            {
                array.Add(ParseValue(s, ref i));
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == ',') { i++; continue; }
                Expect(s, ref i, ']');
                return array;
            }
        }
        if (c == '"')
            return new JSONString(ParseString(s, ref i));
        // The literals match ordinally and case-sensitively, so "True" falls through to the number
        // scan and throws. Word does not look at the character that follows, so "truex" yields
        // true and leaves the x for the caller, which then fails on it.
        if (Word(s, ref i, "true")) return new JSONBool(true);
        if (Word(s, ref i, "false")) return new JSONBool(false);
        if (Word(s, ref i, "null")) return new JSONNull();
        // The number scan greedily takes every sign, digit, dot and exponent character and leaves
        // the check to TryParse: "-1.5e3" gives -1500, while "1-2" is taken as one run and
        // rejected.
        int start = i;
        while (i < s.Length && "+-.eE0123456789".IndexOf(s[i]) >= 0)
            i++;
        double number;
        // i == start means that the current character cannot begin any value. The invariant
        // culture makes "1.5" parse the same on a machine whose locale writes decimals with a
        // comma.
        if (i == start || !double.TryParse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            throw new FormatException("JSON: unexpected character at " + start);
        return new JSONNumber(number);
    }

    static bool Word(string s, ref int i, string word)
    {
        // Close to the end of the text the compared substring is shorter than the word, so the
        // comparison is nonzero and no character past the end is read.
        if (string.CompareOrdinal(s, i, word, 0, word.Length) != 0)
            return false;
        i += word.Length;
        return true;
    }

    /// <summary>
    /// Expect consumes exactly the one expected character. Otherwise it throws, with the position,
    /// whether the text ends there or another character stands there.
    /// </summary>
    static void Expect(string s, ref int i, char c)
    {
        if (i >= s.Length || s[i] != c)
            throw new FormatException("JSON: '" + c + "' expected at " + i);
        i++;
    }

    static string ParseString(string s, ref int i)
    {
        Expect(s, ref i, '"');
        var result = new StringBuilder();
        // The loop stops at the first unescaped quote. An escaped quote is consumed together with
        // its backslash, so \" does not end the string.
        while (i < s.Length && s[i] != '"')
        {
            char c = s[i++];
            if (c != '\\')
            {
                result.Append(c);
                continue;
            }
            // A backslash as the last character of the text ends the loop; the closing Expect then
            // throws because no quote remains.
            if (i >= s.Length)
                break;
            char e = s[i++];
            switch (e)
            {
                case 'n': result.Append('\n'); break;
                case 'r': result.Append('\r'); break;
                case 't': result.Append('\t'); break;
                case 'b': result.Append('\b'); break;
                case 'f': result.Append('\f'); break;
                case 'u':
                    if (i + 4 > s.Length)
                        throw new FormatException("JSON: bad \\u escape at " + i);
                    result.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.AllowHexSpecifier));
                    i += 4;
                    break;
                // Any other escaped character is kept as it is: \" gives ", \\ gives \ and \/
                // gives /, and an unknown letter such as \x gives x.
                default: result.Append(e); break;
            }
        }
        Expect(s, ref i, '"');
        return result.ToString();
    }
}

public class JSONArray : JSONNode
{
    /// <summary>
    /// Children are kept in insertion order. null is never stored, because both the indexer setter
    /// and Add replace it with a JSONNull.
    /// </summary>
    private List<JSONNode> m_List = new List<JSONNode>();

    public override JSONNodeType Tag { get { return JSONNodeType.Array; } }
    public override bool IsArray { get { return true; } }

    public override JSONNode this[int aIndex]
    {
        get
        {
            // An index out of range reads as a placeholder bound to this array, not as null.
            // Setting a value through that placeholder appends the value here, because it has no
            // key.
            if (aIndex < 0 || aIndex >= m_List.Count)
                return new JSONLazyCreator(this);
            return m_List[aIndex];
        }
        set
        {
            if (value == null)
                value = new JSONNull();
            // Any index out of range, negative ones included, appends instead of throwing: setting
            // a[5] on a two-element array puts the value at index 2.
            if (aIndex < 0 || aIndex >= m_List.Count)
                m_List.Add(value);
            else
                m_List[aIndex] = value;
        }
    }

    public override JSONNode this[string aKey]
    {
        // A string key means nothing to an array: reading gives a placeholder, and setting appends
        // the value with the key dropped.
        get { return new JSONLazyCreator(this); }
        set { Add(value); }
    }

    public override int Count { get { return m_List.Count; } }

    public override void Add(string aKey, JSONNode aItem)
    {
        // The key is ignored; every Add appends at the end.
        m_List.Add(aItem ?? new JSONNull());
    }

    /// <summary>
    /// An index out of range returns null and leaves the list untouched.
    /// </summary>
    public override JSONNode Remove(int aIndex)
    {
        if (aIndex < 0 || aIndex >= m_List.Count)
            return null;
        JSONNode tmp = m_List[aIndex];
        m_List.RemoveAt(aIndex);
        return tmp;
    }

    public override JSONNode Remove(JSONNode aNode)
    {
        // List.Remove drops only the first occurrence and uses Equals, which JSONNode does not
        // override here, so removal is by reference.
        m_List.Remove(aNode);
        return aNode;
    }

    public override IEnumerable<JSONNode> Children { get { return m_List; } }

    /// <summary>
    /// The compact form puts children on one line with ", " between them, for example [1, "a",
    /// null].
    /// </summary>
    public override string ToString()
    {
        var result = new StringBuilder("[");
        for (int i = 0; i < m_List.Count; i++)
        {
            if (i > 0)
                result.Append(", ");
            result.Append(m_List[i].ToString());
        }
        return result.Append("]").ToString();
    }

    /// <summary>
    /// The indented form puts each child on its own line after aPrefix plus aIndent. A nested
    /// container gets aPrefix plus aIndent as its prefix, so each level of depth adds one more
    /// indent.
    /// </summary>
    internal override string ToString(string aIndent, string aPrefix)
    {
        var result = new StringBuilder("[ ");
        for (int i = 0; i < m_List.Count; i++)
        {
            if (i > 0)
                result.Append(", ");
            result.Append("\n").Append(aPrefix).Append(aIndent).Append(m_List[i].ToString(aIndent, aPrefix + aIndent));
        }
        return result.Append("\n").Append(aPrefix).Append("]").ToString();
    }

    public override void Serialize(BinaryWriter aWriter)
    {
        aWriter.Write((byte)JSONNodeType.Array);
        // The child count is written as an Int32 before the children, so a reader knows how many
        // tagged nodes follow.
        aWriter.Write(m_List.Count);
        foreach (var node in m_List)
            node.Serialize(aWriter);
    }
}

public class JSONString : JSONNode
{
    private string m_Data;

    public JSONString(string aData) { m_Data = aData; }

    public override JSONNodeType Tag { get { return JSONNodeType.String; } }
    /// <summary>
    /// Value holds the raw text without escapes; only ToString adds the quotes and escapes.
    /// </summary>
    public override string Value { get { return m_Data; } set { m_Data = value; } }

    public override string ToString() { return "\"" + Escape(m_Data) + "\""; }

    public override void Serialize(BinaryWriter aWriter)
    {
        aWriter.Write((byte)JSONNodeType.String);
        // BinaryWriter.Write(string) writes a length prefix and then the UTF-8 bytes.
        aWriter.Write(m_Data);
    }
}

public class JSONNumber : JSONNode
{
    private double m_Data;

    public JSONNumber(double aData) { m_Data = aData; }

    public override JSONNodeType Tag { get { return JSONNodeType.Number; } }

    public override string Value
    {
        // The invariant culture keeps '.' as the decimal point whatever the machine's locale.
        get { return m_Data.ToString(CultureInfo.InvariantCulture); }
        set
        {
            double v;
            // Text that does not parse is ignored and the old number stays: setting "abc" changes
            // nothing.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                m_Data = v;
        }
    }

    public override string ToString() { return Value; }

    public override void Serialize(BinaryWriter aWriter)
    {
        aWriter.Write((byte)JSONNodeType.Number);
        aWriter.Write(m_Data);
    }
}

public class JSONBool : JSONNode
{
    private bool m_Data;

    public JSONBool(bool aData) { m_Data = aData; }

    public override JSONNodeType Tag { get { return JSONNodeType.Boolean; } }

    public override string Value
    {
        get { return m_Data ? "true" : "false"; }
        set
        {
            bool v;
            // bool.TryParse accepts "true" and "false" in any letter case; any other text leaves
            // the value as it was.
            if (bool.TryParse(value, out v))
                m_Data = v;
        }
    }

    public override string ToString() { return Value; }

    public override void Serialize(BinaryWriter aWriter)
    {
        aWriter.Write((byte)JSONNodeType.Boolean);
        aWriter.Write(m_Data);
    }
}

public class JSONNull : JSONNode
{
    public override JSONNodeType Tag { get { return JSONNodeType.NullValue; } }
    /// <summary>
    /// Always "null"; setting a value has no effect.
    /// </summary>
    public override string Value { get { return "null"; } set { } }

    public override string ToString() { return "null"; }

    public override void Serialize(BinaryWriter aWriter)
    {
        // Only the tag byte is written, with no payload.
        aWriter.Write((byte)JSONNodeType.NullValue);
    }
}

/// <summary>
/// Stands for a missing key or index: reading through it gives more placeholders, and the first
/// value set on it creates the object (or array) it stands for in its parent, under its key.
/// </summary>
internal class JSONLazyCreator : JSONNode
{
    /// <summary>
    /// The parent that the first set value goes into: an array, an object or another placeholder.
    /// It is cleared after the first Set.
    /// </summary>
    private JSONNode m_Node;
    private readonly string m_Key;

    /// <summary>
    /// Without a key the parent later gets Add(item) and appends it; with a key it gets Add(key,
    /// item).
    /// </summary>
    public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; m_Key = null; }
    public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

    public override JSONNodeType Tag { get { return JSONNodeType.None; } }

    private void Set(JSONNode aVal)
    {
        // After the first Set the parent reference is null, so later sets through the same
        // placeholder are dropped; the placeholder materialises only once.
        if (m_Node == null)
            return;
        // Example: with an array arr, setting arr[5][0]["y"] = v works like this. arr[5] is
        // placeholder P1 bound to arr, and [0] is placeholder P2 bound to P1. The ["y"] setter
        // builds {y: v} and hands it to P2.Set, which calls P1.Add(obj). That wraps the object in
        // a new array [obj], and P1.Set appends that array to arr.
        if (m_Key == null)
            m_Node.Add(aVal);
        else
            m_Node.Add(m_Key, aVal);
        m_Node = null;
    }

    public override JSONNode this[int aIndex]
    {
        // Reading by index creates nothing; it returns another placeholder chained to this one.
        get { return new JSONLazyCreator(this); }
        set
        {
            // The value is wrapped in a new one-element array whatever aIndex is, so the index is
            // ignored.
            var tmp = new JSONArray();
            tmp.Add(value);
            Set(tmp);
        }
    }

    public override JSONNode this[string aKey]
    {
        get { return new JSONLazyCreator(this, aKey); }
        set
        {
            var tmp = new JSONObject();
            tmp.Add(aKey, value);
            Set(tmp);
        }
    }

    public override void Add(JSONNode aItem)
    {
        var tmp = new JSONArray();
        tmp.Add(aItem);
        Set(tmp);
    }

    public override void Add(string aKey, JSONNode aItem)
    {
        var tmp = new JSONObject();
        tmp.Add(aKey, aItem);
        Set(tmp);
    }

    /// <summary>
    /// An empty string and no bytes, so a placeholder that was never set leaves no trace in the
    /// output.
    /// </summary>
    public override string ToString() { return ""; }

    public override void Serialize(BinaryWriter aWriter) { }
}
}
