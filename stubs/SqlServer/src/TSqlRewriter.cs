// Stand-in for Microsoft SQL Server (see README, "Stand-ins"): turns the T-SQL forms that the
// project's SQL uses into PostgreSQL. It knows only these forms: N'..' literals, [name] and "name"
// identifiers (lower-cased, as PostgreSQL folds unquoted names), db.dbo. and dbo. prefixes,
// SELECT TOP n, EXEC proc @a=.., .. calls, ISNULL(..), and geography::F(..).STDistance(..).
// The T-SQL functions themselves (SPACE, ISNULL, GETDATE, LEN, + on strings, geography) are made
// in PostgreSQL by setup.sql.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One statement of a batch, ready for PostgreSQL.</summary>
    public class PgStatement
    {
        public string Sql;
        /// <summary>The procedure's name when the statement is an EXEC call, else null.</summary>
        public string Procedure;
        /// <summary>SELECT, INSERT, UPDATE, DELETE or OTHER: the first word of the statement.</summary>
        public string Kind;
    }

    public static class TSqlRewriter
    {
        private enum T { Space, Comment, String, Ident, Word, Number, Punct }

        private struct Token
        {
            public T Type;
            public string Text;
            public Token(T type, string text) { Type = type; Text = text; }
            public bool Is(string word) { return (Type == T.Word || Type == T.Punct) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
            public bool IsName { get { return Type == T.Ident || (Type == T.Word && !Text.StartsWith("@")); } }
            public override string ToString() { return Text; }
        }

        public static List<PgStatement> Rewrite(string tsql)
        {
            List<Token> tokens = Tokenize(tsql);
            tokens = RewriteTokens(tokens);
            List<PgStatement> statements = new List<PgStatement>();
            List<Token> current = new List<Token>();
            int depth = 0;
            foreach (Token t in tokens)
            {
                if (t.Is("(")) depth++;
                if (t.Is(")")) depth--;
                if (t.Is(";") && depth == 0)
                {
                    AddStatement(statements, current);
                    current = new List<Token>();
                }
                else
                    current.Add(t);
            }
            AddStatement(statements, current);
            return statements;
        }

        /// <summary>The PostgreSQL name of a T-SQL object name such as [dbo].[usp_x] or Abacus.dbo.usp_x.</summary>
        public static string ObjectName(string tsqlName)
        {
            List<Token> tokens = RewriteTokens(Tokenize(tsqlName));
            StringBuilder sb = new StringBuilder();
            foreach (Token t in tokens)
                if (t.Type != T.Space && t.Type != T.Comment)
                    sb.Append(t.Type == T.Word ? t.Text.ToLowerInvariant() : t.Text);
            return sb.ToString();
        }

        private static void AddStatement(List<PgStatement> statements, List<Token> tokens)
        {
            List<Token> words = Significant(tokens);
            if (words.Count == 0)
                return;
            PgStatement statement = new PgStatement();
            string first = words[0].Text.ToUpperInvariant();
            if (first == "EXEC" || first == "EXECUTE")
            {
                statement.Kind = "SELECT";
                statement.Sql = ProcedureCall(words, out statement.Procedure);
            }
            else
            {
                statement.Kind = (first == "SELECT" || first == "INSERT" || first == "UPDATE" || first == "DELETE") ? first : "OTHER";
                statement.Sql = Join(first == "SELECT" ? MoveTop(tokens) : tokens).Trim();
            }
            statements.Add(statement);
        }

        // EXEC name @a = 1, @b = 'x' -> SELECT * FROM name("a" => 1, "b" => 'x')
        private static string ProcedureCall(List<Token> words, out string procedure)
        {
            int i = 1;
            StringBuilder name = new StringBuilder();
            while (i < words.Count && (words[i].IsName || words[i].Is(".")) && (name.Length == 0 || words[i].Is(".") || words[i - 1].Is(".")))
            {
                name.Append(words[i].Type == T.Word ? words[i].Text.ToLowerInvariant() : words[i].Text);
                i++;
            }
            procedure = name.ToString();
            List<string> args = new List<string>();
            List<Token> arg = new List<Token>();
            int depth = 0;
            for (; i <= words.Count; i++)
            {
                if (i == words.Count || (words[i].Is(",") && depth == 0))
                {
                    if (arg.Count > 0)
                        args.Add(Argument(arg));
                    arg = new List<Token>();
                    continue;
                }
                if (words[i].Is("(")) depth++;
                if (words[i].Is(")")) depth--;
                arg.Add(words[i]);
            }
            return "SELECT * FROM " + procedure + "(" + string.Join(", ", args.ToArray()) + ")";
        }

        private static string Argument(List<Token> arg)
        {
            if (arg.Count > 0 && (arg[arg.Count - 1].Is("OUTPUT") || arg[arg.Count - 1].Is("OUT")))
                arg.RemoveAt(arg.Count - 1);
            if (arg.Count >= 3 && arg[0].Type == T.Word && arg[0].Text.StartsWith("@") && arg[1].Is("="))
                return QuoteName(arg[0].Text.Substring(1)) + " => " + Join(arg.GetRange(2, arg.Count - 2), " ");
            return Join(arg, " ");
        }

        // SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n
        private static List<Token> MoveTop(List<Token> tokens)
        {
            List<Token> result = new List<Token>(tokens);
            int select = result.FindIndex(t => t.Type != T.Space && t.Type != T.Comment);
            int top = NextSignificant(result, select);
            if (top >= 0 && result[top].Is("DISTINCT"))
                top = NextSignificant(result, top);
            if (top < 0 || !result[top].Is("TOP"))
                return result;
            int value = NextSignificant(result, top);
            int end = value;
            string limit = value >= 0 ? result[value].Text : null;
            if (value >= 0 && result[value].Is("("))
            {
                end = result.FindIndex(value, t => t.Is(")"));
                limit = Join(result.GetRange(value, end - value + 1));
            }
            if (limit == null || end < 0)
                return result;
            result.RemoveRange(top, end - top + 1);
            result.Add(new Token(T.Space, " "));
            result.Add(new Token(T.Word, "LIMIT " + limit));
            return result;
        }

        private static List<Token> RewriteTokens(List<Token> tokens)
        {
            List<Token> result = new List<Token>();
            for (int i = 0; i < tokens.Count; i++)
            {
                Token t = tokens[i];
                int next = NextSignificant(tokens, i);
                if (t.Type == T.Word && next >= 0)
                {
                    if (t.Is("geography") && tokens[next].Is("::"))
                    {
                        int fn = NextSignificant(tokens, next);
                        result.Add(new Token(T.Word, "geography_" + tokens[fn].Text.ToLowerInvariant()));
                        i = fn;
                        continue;
                    }
                    // T-SQL's ISNULL(a, b) becomes a call to a function named isnull, quoted
                    // because PostgreSQL reads a bare ISNULL as its own postfix null test.
                    if (t.Is("ISNULL") && tokens[next].Is("("))
                        t = new Token(T.Ident, "\"isnull\"");
                }
                if (t.Is(".") && next >= 0 && tokens[next].Is("STDistance"))
                {
                    result.Add(new Token(T.Punct, " <-> "));
                    i = next;
                    continue;
                }
                if (t.Is(".") && next >= 0 && tokens[next].Is(".") && result.Count > 0)
                    continue; // db..table
                if (((t.Type == T.Word && t.Is("dbo")) || (t.Type == T.Ident && t.Text == "\"dbo\"")) && next >= 0 && tokens[next].Is("."))
                {
                    i = next; // drop "dbo." (the database part, if any, names the schema)
                    continue;
                }
                result.Add(t);
            }
            return result;
        }

        private static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Token(T.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && At(sql, i + 1) == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Token(T.Comment, " "));
                }
                else if (c == '/' && At(sql, i + 1) == '*')
                {
                    int close = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? sql.Length : close + 2;
                    tokens.Add(new Token(T.Comment, " "));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && At(sql, i + 1) == '\''))
                {
                    if (c != '\'') { i++; start = i; }
                    i = Closing(sql, i, '\'');
                    tokens.Add(new Token(T.String, sql.Substring(start, i - start)));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    i = Closing(sql, i, close);
                    string name = sql.Substring(start + 1, i - start - 2).Replace(new string(close, 2), close.ToString());
                    tokens.Add(new Token(T.Ident, QuoteName(name)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    tokens.Add(new Token(T.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    tokens.Add(new Token(T.Number, sql.Substring(start, i - start)));
                }
                else if (c == ':' && At(sql, i + 1) == ':')
                {
                    i += 2;
                    tokens.Add(new Token(T.Punct, "::"));
                }
                else
                {
                    i++;
                    tokens.Add(new Token(T.Punct, c.ToString()));
                }
            }
            return tokens;
        }

        private static int Closing(string sql, int open, char close)
        {
            int i = open + 1;
            while (i < sql.Length)
            {
                if (sql[i] == close)
                {
                    if (At(sql, i + 1) == close) { i += 2; continue; }
                    return i + 1;
                }
                i++;
            }
            return sql.Length;
        }

        private static string QuoteName(string name)
        {
            return "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        private static char At(string s, int i) { return i < s.Length ? s[i] : '\0'; }

        private static int NextSignificant(List<Token> tokens, int i)
        {
            for (int j = i + 1; j < tokens.Count; j++)
                if (tokens[j].Type != T.Space && tokens[j].Type != T.Comment)
                    return j;
            return -1;
        }

        private static List<Token> Significant(List<Token> tokens)
        {
            return tokens.FindAll(t => t.Type != T.Space && t.Type != T.Comment);
        }

        private static string Join(List<Token> tokens, string separator = "")
        {
            StringBuilder sb = new StringBuilder();
            foreach (Token t in tokens)
            {
                if (sb.Length > 0) sb.Append(separator);
                sb.Append(t.Text);
            }
            return sb.ToString();
        }
    }
}
