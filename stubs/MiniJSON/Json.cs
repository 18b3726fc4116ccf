// Stand-in for MiniJSON (the small JSON reader/writer the Unity client ships), compiled into
// SelleRiaCommon. Objects come back as Dictionary<string, object>, arrays as List<object>,
// whole numbers as int (long when they do not fit), other numbers as double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            var parser = new Parser(json);
            object value = parser.ReadValue();
            parser.SkipSpace();
            // Text after the first value throws FormatException in this stub, whereas MiniJSON's
            // Deserialize returns the first value and ignores the rest.
            if (!parser.AtEnd)
                throw new FormatException("JSON: text after the value at " + parser.Position);
            return value;
        }

        public static string Serialize(object obj)
        {
            var builder = new StringBuilder();
            Write(builder, obj);
            return builder.ToString();
        }

        static void Write(StringBuilder builder, object value)
        {
            switch (value)
            {
                case null:
                    builder.Append("null");
                    break;
                case string text:
                    WriteString(builder, text);
                    break;
                case bool flag:
                    builder.Append(flag ? "true" : "false");
                    break;
                case char c:
                    WriteString(builder, c.ToString());
                    break;
                // Enums are written as their number in this stub. MiniJSON writes any type it does
                // not list, enums included, as the quoted ToString text, which for an enum is the
                // member name.
                case Enum e:
                    builder.Append(Convert.ToInt64(e).ToString(CultureInfo.InvariantCulture));
                    break;
                case float f:
                    builder.Append(f.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case double d:
                    builder.Append(d.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case decimal m:
                    builder.Append(m.ToString(CultureInfo.InvariantCulture));
                    break;
                case IDictionary dict:
                    builder.Append('{');
                    bool first = true;
                    foreach (DictionaryEntry entry in dict)
                    {
                        if (!first) builder.Append(',');
                        first = false;
                        WriteString(builder, entry.Key.ToString());
                        builder.Append(':');
                        Write(builder, entry.Value);
                    }
                    builder.Append('}');
                    break;
                case IEnumerable list:
                    builder.Append('[');
                    bool firstItem = true;
                    foreach (object item in list)
                    {
                        if (!firstItem) builder.Append(',');
                        firstItem = false;
                        Write(builder, item);
                    }
                    builder.Append(']');
                    break;
                case IConvertible number when number.GetTypeCode() >= TypeCode.SByte && number.GetTypeCode() <= TypeCode.UInt64:
                    builder.Append(number.ToString(CultureInfo.InvariantCulture));
                    break;
                default:
                    WriteString(builder, value.ToString());
                    break;
            }
        }

        static void WriteString(StringBuilder builder, string text)
        {
            builder.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            builder.Append(c);
                        break;
                }
            }
            builder.Append('"');
        }

        class Parser
        {
            readonly string json;
            int pos;

            public Parser(string json)
            {
                this.json = json;
            }

            public bool AtEnd { get { return pos >= json.Length; } }
            public int Position { get { return pos; } }

            public void SkipSpace()
            {
                while (pos < json.Length && char.IsWhiteSpace(json[pos])) pos++;
            }

            char Next()
            {
                if (pos >= json.Length)
                    throw new FormatException("JSON: unexpected end");
                return json[pos++];
            }

            void Expect(string word)
            {
                if (string.CompareOrdinal(json, pos, word, 0, word.Length) != 0)
                    throw new FormatException("JSON: expected " + word + " at " + pos);
                pos += word.Length;
            }

            public object ReadValue()
            {
                SkipSpace();
                if (AtEnd)
                    throw new FormatException("JSON: unexpected end");
                char c = json[pos];
                switch (c)
                {
                    case '{': return ReadObject();
                    case '[': return ReadArray();
                    case '"': return ReadString();
                    case 't': Expect("true"); return true;
                    case 'f': Expect("false"); return false;
                    case 'n': Expect("null"); return null;
                    default: return ReadNumber();
                }
            }

            Dictionary<string, object> ReadObject()
            {
                var result = new Dictionary<string, object>();
                pos++;
                SkipSpace();
                if (!AtEnd && json[pos] == '}') { pos++; return result; }
                while (true)
                {
                    SkipSpace();
                    string key = ReadString();
                    SkipSpace();
                    if (Next() != ':')
                        throw new FormatException("JSON: expected ':' at " + (pos - 1));
                    result[key] = ReadValue();
                    SkipSpace();
                    char c = Next();
                    if (c == '}') return result;
                    if (c != ',')
                        throw new FormatException("JSON: expected ',' or '}' at " + (pos - 1));
                }
            }

            List<object> ReadArray()
            {
                var result = new List<object>();
                pos++;
                SkipSpace();
                if (!AtEnd && json[pos] == ']') { pos++; return result; }
                while (true)
                {
                    result.Add(ReadValue());
                    SkipSpace();
                    char c = Next();
                    if (c == ']') return result;
                    if (c != ',')
                        throw new FormatException("JSON: expected ',' or ']' at " + (pos - 1));
                }
            }

            string ReadString()
            {
                if (Next() != '"')
                    throw new FormatException("JSON: expected a string at " + (pos - 1));
                var builder = new StringBuilder();
                while (true)
                {
                    char c = Next();
                    if (c == '"') return builder.ToString();
                    if (c != '\\') { builder.Append(c); continue; }
                    char e = Next();
                    switch (e)
                    {
                        case 'n': builder.Append('\n'); break;
                        case 'r': builder.Append('\r'); break;
                        case 't': builder.Append('\t'); break;
                        case 'b': builder.Append('\b'); break;
                        case 'f': builder.Append('\f'); break;
                        case 'u':
                            if (pos + 4 > json.Length)
                                throw new FormatException("JSON: short \\u escape");
                            builder.Append((char)Convert.ToInt32(json.Substring(pos, 4), 16));
                            pos += 4;
                            break;
                        default: builder.Append(e); break;
                    }
                }
            }

            object ReadNumber()
            {
                int start = pos;
                while (pos < json.Length && "+-0123456789.eE".IndexOf(json[pos]) >= 0) pos++;
                string text = json.Substring(start, pos - start);
                if (text.Length == 0)
                    throw new FormatException("JSON: unexpected '" + json[start] + "' at " + start);
                if (text.IndexOfAny(new[] { '.', 'e', 'E' }) < 0)
                {
                    long whole;
                    if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
                    {
                        // Whole numbers that fit come back as int in this stub, while MiniJSON
                        // returns every whole number as long. The readers in MiniJsonConvert go
                        // through Convert, which accepts both.
                        if (whole >= int.MinValue && whole <= int.MaxValue)
                            return (int)whole;
                        return whole;
                    }
                }
                return double.Parse(text, CultureInfo.InvariantCulture);
            }
        }
    }
}
