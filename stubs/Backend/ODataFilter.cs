// Stands in for the app's server: evaluates the OData v4 $filter / $orderby subset that the app's
// LINQ-to-OData translator emits, over JSON rows.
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
            @"|(?<date>\d{4}-\d{2}-\d{2}T\d{2}:\d{2}(?::\d{2}(?:\.\d+)?)?(?:Z|[+-]\d{2}:\d{2})?)" +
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
                    var kind = new[] { "guid", "date", "num", "str", "name", "punct" }.First(k => m.Groups[k].Success);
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
                var left = Unary();
                while (Accept("and"))
                {
                    var (a, b) = (left, Unary());
                    left = r => Truthy(a(r)) && Truthy(b(r));
                }
                return left;
            }

            Node Unary()
            {
                if (Accept("not"))
                {
                    var inner = Unary();
                    return r => !Truthy(inner(r));
                }
                return Comparison();
            }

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
                foreach (var op in new[] { "eq", "ne", "gt", "ge", "lt", "le" })
                {
                    if (!Accept(op))
                        continue;
                    var right = Primary();
                    return op switch
                    {
                        "eq" => r => Equal(left(r), right(r)),
                        "ne" => r => !Equal(left(r), right(r)),
                        _ => r => Compare(left(r), right(r)) is int c && op switch { "gt" => c > 0, "ge" => c >= 0, "lt" => c < 0, _ => c <= 0 },
                    };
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
                    case "date": var d = Store.ParseTime(text); return _ => d;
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
                if (Accept("("))
                {
                    var args = new List<Node> { Or() };
                    while (Accept(","))
                        args.Add(Or());
                    Expect(")");
                    return Function(text.ToLowerInvariant(), args);
                }
                var path = text.Split('/');
                return r => Value(path.Aggregate((JToken)r, (t, p) => (t as JObject)?.GetValue(p, StringComparison.OrdinalIgnoreCase)));
            }

            static Node Function(string name, List<Node> a)
            {
                string S(JObject r, int i) => Str(a[i](r));
                return name switch
                {
                    "contains" => r => S(r, 0) is string x && S(r, 1) is string y && x.Contains(y, StringComparison.Ordinal),
                    "startswith" => r => S(r, 0) is string x && S(r, 1) is string y && x.StartsWith(y, StringComparison.Ordinal),
                    "endswith" => r => S(r, 0) is string x && S(r, 1) is string y && x.EndsWith(y, StringComparison.Ordinal),
                    "tolower" => r => S(r, 0)?.ToLowerInvariant(),
                    "toupper" => r => S(r, 0)?.ToUpperInvariant(),
                    _ => throw new FormatException($"Unknown filter function '{name}'."),
                };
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

        /// <summary>Applies a $orderby clause ("A/B desc, tolower(C)") to rows.</summary>
        public static IEnumerable<JObject> OrderBy(IEnumerable<JObject> rows, string orderBy)
        {
            var parser = new Parser(orderBy);
            var keys = new List<(Node Key, bool Desc)>();
            do
            {
                var key = parser.Or();
                var desc = parser.Accept("desc");
                if (!desc)
                    parser.Accept("asc");
                keys.Add((key, desc));
            } while (parser.Accept(","));
            if (!parser.AtEnd)
                throw new FormatException("Unexpected text after the order.");
            IOrderedEnumerable<JObject> ordered = null;
            var comparer = Comparer<object>.Create((x, y) => Compare(x, y) ?? (x == null ? (y == null ? 0 : -1) : 1));
            foreach (var (key, desc) in keys)
            {
                ordered = ordered == null
                    ? (desc ? rows.OrderByDescending(r => key(r), comparer) : rows.OrderBy(r => key(r), comparer))
                    : (desc ? ordered.ThenByDescending(r => key(r), comparer) : ordered.ThenBy(r => key(r), comparer));
            }
            return ordered ?? rows;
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
            DateTimeOffset d => d.ToString("o", CultureInfo.InvariantCulture),
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => v.ToString(),
        };

        public static bool Truthy(object v) => v is true;

        static bool Equal(object a, object b) => a == null || b == null ? a == null && b == null : Compare(a, b) == 0;

        /// <summary>Compares two values: dates as instants, GUIDs as case-insensitive text, numbers numerically,
        /// bools, and strings ordinally; null when they cannot be ordered.</summary>
        static int? Compare(object a, object b)
        {
            if (a == null || b == null)
                return null;
            if (a is DateTimeOffset || b is DateTimeOffset)
                return Store.ParseTime(Str(a)) is DateTimeOffset x && Store.ParseTime(Str(b)) is DateTimeOffset y ? x.CompareTo(y) : null;
            if (a is GuidText || b is GuidText)
                return string.Compare(Str(a), Str(b), StringComparison.OrdinalIgnoreCase);
            if (a is decimal || b is decimal)
                return decimal.TryParse(Str(a), NumberStyles.Float, CultureInfo.InvariantCulture, out var x) &&
                       decimal.TryParse(Str(b), NumberStyles.Float, CultureInfo.InvariantCulture, out var y) ? x.CompareTo(y) : null;
            if (a is bool p && b is bool q)
                return p.CompareTo(q);
            return string.CompareOrdinal(Str(a), Str(b));
        }
    }
}
