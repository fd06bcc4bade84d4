// Stands in for the app's server: evaluates the OData v4 $filter subset that the app's LINQ-to-OData
// translator emits (eq, ne, and, or, in), over JSON rows.
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public static class ODataFilter
    {
        public delegate object Node(JObject row);

        sealed class GuidText
        {
            public string Value;
        }

        static readonly Regex TokenPattern = new Regex(
            @"\G\s*(?:(?<guid>[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}(?![\w-]))" +
            @"|(?<num>-?\d+(?:\.\d+)?(?:[eE][+-]?\d+)?)" +
            @"|(?<str>'(?:[^']|'')*')" +
            @"|(?<name>[A-Za-z_][\w]*(?:/[A-Za-z_]\w*)*)" +
            @"|(?<punct>[(),]))", RegexOptions.Compiled);

        sealed class Parser
        {
            readonly List<(string Kind, string Text)> _tokens = new();
            int _pos;

            public Parser(string text)
            {
                var at = 0;
                while (true)
                {
                    while (at < text.Length && char.IsWhiteSpace(text[at]))
                        at++;
                    if (at >= text.Length)
                        break;
                    var m = TokenPattern.Match(text, at);
                    if (!m.Success || m.Length == 0)
                        throw new FormatException($"Cannot read the filter at '{text.Substring(at)}'.");
                    var kind = new[] { "guid", "num", "str", "name", "punct" }.First(k => m.Groups[k].Success);
                    _tokens.Add((kind, m.Groups[kind].Value));
                    at = m.Index + m.Length;
                }
            }

            public bool AtEnd => _pos >= _tokens.Count;
            (string Kind, string Text) Peek => AtEnd ? ("end", "") : _tokens[_pos];

            public bool Accept(string text)
            {
                if (AtEnd || Peek.Kind is "str" || !string.Equals(Peek.Text, text, StringComparison.OrdinalIgnoreCase))
                    return false;
                _pos++;
                return true;
            }

            public void Expect(string text)
            {
                if (!Accept(text))
                    throw new FormatException($"Expected '{text}' but found '{Peek.Text}'.");
            }

            public Node Or()
            {
                var left = And();
                while (Accept("or"))
                {
                    var (a, b) = (left, And());
                    left = r => Truthy(a(r)) || Truthy(b(r));
                }
                return left;
            }

            Node And()
            {
                var left = Comparison();
                while (Accept("and"))
                {
                    var (a, b) = (left, Comparison());
                    left = r => Truthy(a(r)) && Truthy(b(r));
                }
                return left;
            }

            /// <summary>
            /// Only eq, ne, in, and, or and parentheses are read here. The gt, lt, ge, le and not
            /// operators and the functions that OData v4 defines fail with a FormatException.
            /// </summary>
            Node Comparison()
            {
                var left = Primary();
                if (Accept("in"))
                {
                    Expect("(");
                    var values = new List<Node> { Primary() };
                    while (Accept(","))
                        values.Add(Primary());
                    Expect(")");
                    return r => { var v = left(r); return values.Any(x => Equal(v, x(r))); };
                }
                if (Accept("eq"))
                {
                    var right = Primary();
                    return r => Equal(left(r), right(r));
                }
                if (Accept("ne"))
                {
                    var right = Primary();
                    return r => !Equal(left(r), right(r));
                }
                return left;
            }

            Node Primary()
            {
                var (kind, text) = Peek;
                if (AtEnd)
                    throw new FormatException("The filter ends too early.");
                _pos++;
                switch (kind)
                {
                    case "guid": var g = new GuidText { Value = text }; return _ => g;
                    case "num": var n = decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture); return _ => n;
                    case "str": var s = text.Substring(1, text.Length - 2).Replace("''", "'"); return _ => s;
                    case "punct" when text == "(":
                        var inner = Or();
                        Expect(")");
                        return inner;
                }
                if (kind != "name")
                    throw new FormatException($"Unexpected '{text}' in the filter.");
                switch (text.ToLowerInvariant())
                {
                    case "null": return _ => null;
                    case "true": return _ => true;
                    case "false": return _ => false;
                }
                var path = text.Split('/');
                // Property names match here whatever their case, though OData v4 treats them as
                // case-sensitive.
                return r => Value(path.Aggregate((JToken)r, (t, p) => (t as JObject)?.GetValue(p, StringComparison.OrdinalIgnoreCase)));
            }
        }

        /// <summary>Parses a $filter expression into a test over rows.</summary>
        public static Func<JObject, bool> Parse(string filter)
        {
            var parser = new Parser(filter);
            var node = parser.Or();
            if (!parser.AtEnd)
                throw new FormatException("Unexpected text after the filter.");
            return r => Truthy(node(r));
        }

        static object Value(JToken token) => token switch
        {
            null => null,
            JValue { Type: JTokenType.Null or JTokenType.Undefined } => null,
            JValue { Type: JTokenType.Integer or JTokenType.Float } v => Convert.ToDecimal(v.Value, CultureInfo.InvariantCulture),
            JValue { Type: JTokenType.Boolean } v => (bool)v,
            JValue v => Convert.ToString(v.Value, CultureInfo.InvariantCulture),
            _ => token.ToString(),
        };

        static string Str(object v) => v switch
        {
            null => null,
            string s => s,
            GuidText g => g.Value,
            bool b => b ? "true" : "false",
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => v.ToString(),
        };

        public static bool Truthy(object v) => v is true;

        /// <summary>Whether two values are equal: GUIDs as case-insensitive text, numbers numerically, the
        /// rest (strings, bools) as text; null equals only null.</summary>
        static bool Equal(object a, object b)
        {
            if (a == null || b == null)
                return a == null && b == null;
            if (a is GuidText || b is GuidText)
                return string.Equals(Str(a), Str(b), StringComparison.OrdinalIgnoreCase);
            if (a is decimal || b is decimal)
                return decimal.TryParse(Str(a), NumberStyles.Float, CultureInfo.InvariantCulture, out var x) &&
                       decimal.TryParse(Str(b), NumberStyles.Float, CultureInfo.InvariantCulture, out var y) && x == y;
            return Str(a) == Str(b);
        }
    }
}
