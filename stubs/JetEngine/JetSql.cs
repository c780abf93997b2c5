// Stands in for the Jet engine's SQL dialect: turns a Jet statement into one PostgreSQL runs alike.
// "?" becomes the positional $1, $2, ...; "DELETE * FROM" becomes "DELETE FROM"; a name that the
// schema holds is written as the schema spells it (Jet ignores case and hands back the table
// design's spelling), and a name after AS keeps the caller's spelling. String "+" is an operator
// that each schema file declares.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JetEngine
{
    public static class JetSql
    {
        private static readonly Regex DeleteStar = new Regex(@"\bDELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase);
        private static readonly Regex Token = new Regex(@"'(?:[^']|'')*'|[A-Za-z_][A-Za-z0-9_]*|\?");

        public static string ToPostgreSql(string jetSql, IDictionary<string, string> names)
        {
            string sql = DeleteStar.Replace(jetSql, "DELETE FROM");
            int parameter = 0;
            string previous = null;
            return Token.Replace(sql, match =>
            {
                string token = match.Value;
                bool afterAs = string.Equals(previous, "AS", StringComparison.OrdinalIgnoreCase);
                previous = token;
                if (token[0] == '\'')
                {
                    return token;
                }
                if (token == "?")
                {
                    return "$" + (++parameter);
                }
                string name;
                if (afterAs)
                {
                    return "\"" + token + "\"";
                }
                if (names != null && names.TryGetValue(token.ToLowerInvariant(), out name))
                {
                    return "\"" + name + "\"";
                }
                return token;
            });
        }
    }
}
