// Stand-in for LinqToOdata: turns the Where calls of a LINQ query into an OData v4 query string ("?$format=json&$filter=…"). Values the query captures are evaluated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using LinqToOdata.Client;

namespace LinqToOdata.Client
{
    public class ODataQueryOptions
    {
        public ODataQueryOptions(string format)
        {
            Format = format;
        }

        public string Format { get; }
    }
}

namespace LinqToOdata
{
    public class ODataQuery
    {
        internal string Format;
        internal readonly List<string> Filters = new List<string>();

        public override string ToString()
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(Format)) parts.Add("$format=" + Format);
            if (Filters.Any()) parts.Add("$filter=" + Uri.EscapeDataString(string.Join(" and ", Filters.Count == 1 ? Filters : Filters.Select(f => "(" + f + ")"))));
            return "?" + string.Join("&", parts);
        }
    }

    public static class LinqToOData
    {
        public static ODataQuery Translate(Expression expression, ODataQueryOptions options)
        {
            var query = new ODataQuery { Format = options?.Format };
            Read(expression, query);
            return query;
        }

        private static void Read(Expression expression, ODataQuery query)
        {
            if (!(expression is MethodCallExpression call))
                return;
            Read(call.Arguments[0], query);
            if (call.Method.Name != "Where")
                throw new NotSupportedException($"OData has no form for {call.Method.Name}.");
            query.Filters.Add(Filter(Lambda(call).Body));
        }

        private static LambdaExpression Lambda(MethodCallExpression call)
        {
            var argument = call.Arguments[1];
            while (argument is UnaryExpression quote && quote.NodeType == ExpressionType.Quote)
                argument = quote.Operand;
            return (LambdaExpression)argument;
        }

        private static readonly Dictionary<ExpressionType, string> Operators = new Dictionary<ExpressionType, string>
        {
            { ExpressionType.Equal, "eq" }, { ExpressionType.NotEqual, "ne" },
            { ExpressionType.AndAlso, "and" }, { ExpressionType.OrElse, "or" },
        };

        private static string Filter(Expression e)
        {
            if (!UsesParameter(e))
                return Literal(Evaluate(e));
            switch (e)
            {
                case BinaryExpression b when Operators.ContainsKey(b.NodeType):
                    var text = $"{Filter(b.Left)} {Operators[b.NodeType]} {Filter(b.Right)}";
                    return b.NodeType == ExpressionType.AndAlso || b.NodeType == ExpressionType.OrElse ? "(" + text + ")" : text;
                case UnaryExpression u when u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked:
                    return Filter(u.Operand);
                case MemberExpression m when m.Expression is ParameterExpression:
                    return m.Member.Name;
                case MemberExpression m:
                    return Filter(m.Expression) + "/" + m.Member.Name;
                case MethodCallExpression c:
                    return Method(c);
            }
            throw new NotSupportedException($"OData has no form for {e}.");
        }

        private static string Method(MethodCallExpression c)
        {
            switch (c.Method.Name)
            {
                case "Contains" when c.Method.DeclaringType != typeof(string):
                    // list.Contains(x.P) or Enumerable.Contains(list, x.P): P is one of the values.
                    var list = c.Object ?? c.Arguments[0];
                    var item = c.Object == null ? c.Arguments[1] : c.Arguments[0];
                    var values = ((IEnumerable)Evaluate(list)).Cast<object>().Select(Literal).ToList();
                    return values.Any() ? $"{Filter(item)} in ({string.Join(",", values)})" : "false";
            }
            throw new NotSupportedException($"OData has no form for {c.Method.Name}.");
        }

        private static bool UsesParameter(Expression e)
        {
            var finder = new ParameterFinder();
            finder.Visit(e);
            return finder.Found;
        }

        private class ParameterFinder : ExpressionVisitor
        {
            public bool Found;

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Found = true;
                return node;
            }
        }

        private static object Evaluate(Expression e) => e is ConstantExpression c ? c.Value : Expression.Lambda(e).Compile().DynamicInvoke();

        private static string Literal(object value)
        {
            switch (value)
            {
                case null: return "null";
                case bool b: return b ? "true" : "false";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case Guid g: return g.ToString();
                case Enum en: return Convert.ToInt64(en).ToString(CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
            }
            throw new NotSupportedException($"OData has no literal for {value.GetType().Name}.");
        }
    }
}
