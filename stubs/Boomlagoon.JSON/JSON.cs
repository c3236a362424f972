// Stand-in for Boomlagoon JSON: a JSON value tree with a parser and a serialiser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Boomlagoon.JSON
{
    public class JSONValue
    {
        public JSONValueType Type { get; private set; }
        public string Str { get; private set; }
        public double Number { get; private set; }
        public JSONObject Obj { get; private set; }
        public JSONArray Array { get; private set; }
        public bool Boolean { get; private set; }

        /// <summary>
        /// The constructor is private, so values come only from the implicit conversions and
        /// Literal, whereas the library's JSONValue has public constructors for each kind.
        /// </summary>
        JSONValue(JSONValueType type) { Type = type; }

        public static implicit operator JSONValue(string str)
        {
            return str == null ? new JSONValue(JSONValueType.Null) : new JSONValue(JSONValueType.String) { Str = str };
        }
        public static implicit operator JSONValue(double number) { return new JSONValue(JSONValueType.Number) { Number = number }; }
        public static implicit operator JSONValue(JSONObject obj)
        {
            return obj == null ? new JSONValue(JSONValueType.Null) : new JSONValue(JSONValueType.Object) { Obj = obj };
        }
        public static implicit operator JSONValue(JSONArray array)
        {
            return array == null ? new JSONValue(JSONValueType.Null) : new JSONValue(JSONValueType.Array) { Array = array };
        }
        /// <summary>
        /// Booleans and null need Literal here; the library converts a bool to a JSONValue
        /// implicitly.
        /// </summary>
        internal static JSONValue Literal(bool? b)
        {
            return b == null ? new JSONValue(JSONValueType.Null) : new JSONValue(JSONValueType.Boolean) { Boolean = b.Value };
        }

        public override string ToString() { StringBuilder sb = new StringBuilder(); Write(sb); return sb.ToString(); }

        internal void Write(StringBuilder sb)
        {
            switch (Type)
            {
                case JSONValueType.String: WriteString(sb, Str); break;
                case JSONValueType.Number: sb.Append(Number.ToString("R", CultureInfo.InvariantCulture)); break;
                case JSONValueType.Object: Obj.Write(sb); break;
                case JSONValueType.Array: Array.Write(sb); break;
                case JSONValueType.Boolean: sb.Append(Boolean ? "true" : "false"); break;
                default: sb.Append("null"); break;
            }
        }

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') { sb.Append("\\u").Append(((int)c).ToString("x4")); }
                        else { sb.Append(c); }
                        break;
                }
            }
            sb.Append('"');
        }
    }

    /// <summary>
    /// Unlike the library's JSONObject, this one has no Remove and no typed getters such as
    /// GetString or GetNumber.
    /// </summary>
    public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
    {
        // Dictionary keeps insertion order while nothing is removed, so output follows Add order.
        readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

        public JSONObject() { }

        /// <summary>
        /// Null when the text is not one JSON object.
        /// </summary>
        public static JSONObject Parse(string jsonString)
        {
            if (jsonString == null) { return null; }
            try
            {
                Parser p = new Parser(jsonString);
                JSONValue v = p.Value();
                p.SkipSpace();
                return p.AtEnd && v.Type == JSONValueType.Object ? v.Obj : null;
            }
            catch (Exception) { return null; }
        }

        public JSONValue this[string key]
        {
            get { JSONValue v; return values.TryGetValue(key, out v) ? v : null; }
            set { values[key] = value; }
        }

        // A repeated key replaces the earlier value (GPGSMng adds the same key once per step).
        public void Add(string key, JSONValue value) { values[key] = value; }
        public bool ContainsKey(string key) { return values.ContainsKey(key); }
        public JSONObject GetObject(string key) { JSONValue v = this[key]; return v == null ? null : v.Obj; }

        // The pairs in Add order (GameDatabase walks the saved tables).
        public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator() { return values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { StringBuilder sb = new StringBuilder(); Write(sb); return sb.ToString(); }

        internal void Write(StringBuilder sb)
        {
            sb.Append('{');
            bool first = true;
            foreach (KeyValuePair<string, JSONValue> kv in values)
            {
                if (!first) { sb.Append(','); }
                first = false;
                JSONValue.WriteString(sb, kv.Key);
                sb.Append(':');
                if (kv.Value == null) { sb.Append("null"); } else { kv.Value.Write(sb); }
            }
            sb.Append('}');
        }

        class Parser
        {
            readonly string s;
            int i;
            public Parser(string text) { s = text; }
            public bool AtEnd { get { return i >= s.Length; } }

            public void SkipSpace() { while (i < s.Length && char.IsWhiteSpace(s[i])) { i++; } }

            void Expect(char c)
            {
                SkipSpace();
                if (s[i++] != c) { throw new FormatException("expected " + c); }
            }

            public JSONValue Value()
            {
                SkipSpace();
                char c = s[i];
                if (c == '{')
                {
                    JSONObject obj = new JSONObject();
                    i++; SkipSpace();
                    if (s[i] == '}') { i++; return obj; }
                    do
                    {
                        SkipSpace();
                        if (s[i] != '"') { throw new FormatException("key"); }
                        string key = ReadString();
                        Expect(':');
                        obj.values[key] = Value();
                        SkipSpace();
                    } while (s[i++] == ',');
                    if (s[i - 1] != '}') { throw new FormatException("object"); }
                    return obj;
                }
                if (c == '[')
                {
                    JSONArray arr = new JSONArray();
                    i++; SkipSpace();
                    if (s[i] == ']') { i++; return arr; }
                    do { arr.Add(Value()); SkipSpace(); } while (s[i++] == ',');
                    if (s[i - 1] != ']') { throw new FormatException("array"); }
                    return arr;
                }
                if (c == '"') { return ReadString(); }
                if (Word("true")) { return JSONValue.Literal(true); }
                if (Word("false")) { return JSONValue.Literal(false); }
                if (Word("null")) { return JSONValue.Literal(null); }
                int start = i;
                while (i < s.Length && "+-.0123456789eE".IndexOf(s[i]) >= 0) { i++; }
                return double.Parse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture);
            }

            bool Word(string w)
            {
                if (string.CompareOrdinal(s, i, w, 0, w.Length) != 0) { return false; }
                i += w.Length;
                return true;
            }

            string ReadString()
            {
                StringBuilder sb = new StringBuilder();
                i++;
                while (s[i] != '"')
                {
                    char c = s[i++];
                    if (c != '\\') { sb.Append(c); continue; }
                    c = s[i++];
                    switch (c)
                    {
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber)); i += 4; break;
                        default: sb.Append(c); break;
                    }
                }
                i++;
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// The indexer is read-only and the array can't be walked with foreach or emptied, unlike the
    /// library's JSONArray, which has Remove, Clear and enumeration.
    /// </summary>
    public class JSONArray
    {
        readonly List<JSONValue> values = new List<JSONValue>();

        public JSONArray() { }
        public JSONValue this[int index] { get { return values[index]; } }
        public int Length { get { return values.Count; } }
        public void Add(JSONValue value) { values.Add(value); }

        public override string ToString() { StringBuilder sb = new StringBuilder(); Write(sb); return sb.ToString(); }

        internal void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0) { sb.Append(','); }
                if (values[i] == null) { sb.Append("null"); } else { values[i].Write(sb); }
            }
            sb.Append(']');
        }
    }
}
