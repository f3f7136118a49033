/*
 * Splits filter text into tokens for the parser. yylex skips whitespace, matches one lexeme at pos
 * with an anchored regex, puts its text in yylval.s and returns the token number. SetSource must
 * come first, since source starts out null. Literals are told apart by named groups, and words and
 * symbols by a case-insensitive table, so both notations share the same tokens.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QUT.Gppg;

namespace ExprParser
{
    // The numbers are fixed by the tables in exprParser.cs.
    internal enum Token {
        /// <summary>
        /// Each number follows from error = 2 by position, so inserting or moving a member
        /// renumbers every member after it.
        /// </summary>
        error = 2, EOF, QUOTED_ID, STRING, INTEGER, FLOAT, DATETIME, DATE, PARAM, TRUE,
        EQUAL, UNEQUAL, GREATER, LESS, GEQ, LEQ, IS, NOT, NULL, AND, OR, LPAR, RPAR, WILDCARD,
        STARTSWITH, CONTAINS, ENDSWITH, LIKE, ISNULLOREMPTY, COMMA, COLON,
        TYPE_INT, TYPE_FLOAT, TYPE_STRING, TYPE_DATETIME
    }

    internal struct ValueType {
        public string s;
        public ExprAST ast;
    }

    /// <summary>
    /// Reads the own notation and DevExpress criteria text. Anything it does not know is an error token.
    /// </summary>
    internal class exprScanner : AbstractScanner<ValueType, LexLocation> {
        /// <summary>
        /// \G pins the match to pos. The order of alternatives matters: DATETIME and DATE come
        /// before STRING, or '31.01.2024'd would end as a STRING plus a stray d, and FLOAT comes
        /// before INTEGER, or 2.5 would split at the point.
        /// </summary>
        private static readonly Regex lexeme = new Regex(@"\G(?:(?<QUOTED_ID>\[[^\]]*\])"
            + @"|(?<DATETIME>#\d{4}-\d\d-\d\d \d\d:\d\d:\d\d#|'\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d'd)"
            + @"|(?<DATE>#\d{4}-\d\d-\d\d#|'\d\d\.\d\d\.\d{4}'d)"
            + @"|(?<STRING>'(?:[^']|'')*')|(?<FLOAT>-?\d+\.\d+)|(?<INTEGER>-?\d+s?)|(?<PARAM>\?\d+)"
            + @"|(?<WORD>[A-Za-z]+|<>|>=|<=|[=<>(),:*]))");

        /// <summary>
        /// The member names must equal the regex group names, because yylex looks the groups up by
        /// t.ToString().
        /// </summary>
        private static readonly Token[] forms = { Token.QUOTED_ID, Token.DATETIME, Token.DATE, Token.STRING, Token.FLOAT, Token.INTEGER, Token.PARAM };

        private static readonly Dictionary<string, Token> words = new Dictionary<string, Token>(StringComparer.OrdinalIgnoreCase) {
            { "AND", Token.AND }, { "OR", Token.OR }, { "NOT", Token.NOT }, { "IS", Token.IS }, { "NULL", Token.NULL },
            { "LIKE", Token.LIKE }, { "STARTSWITH", Token.STARTSWITH }, { "ENDSWITH", Token.ENDSWITH },
            { "CONTAINS", Token.CONTAINS }, { "ISNULLOREMPTY", Token.ISNULLOREMPTY }, { "TRUE", Token.TRUE },
            { "INT", Token.TYPE_INT }, { "FLOAT", Token.TYPE_FLOAT }, { "STRING", Token.TYPE_STRING }, { "DATETIME", Token.TYPE_DATETIME },
            { "=", Token.EQUAL }, { "<>", Token.UNEQUAL }, { ">", Token.GREATER }, { "<", Token.LESS }, { ">=", Token.GEQ },
            { "<=", Token.LEQ }, { "(", Token.LPAR }, { ")", Token.RPAR }, { ",", Token.COMMA }, { ":", Token.COLON }, { "*", Token.WILDCARD }
        };

        private string source;
        private int pos;

        public void SetSource(string source, int offset) {
            this.source = source;
            pos = offset;
        }

        public override int yylex() {
            while (pos < source.Length && char.IsWhiteSpace(source[pos])) pos++;
            if (pos == source.Length) return (int)Token.EOF;
            Match m = lexeme.Match(source, pos);
            if (!m.Success) {
                // Jumping to the end makes the next call return EOF, so [a] ~ 3, for example,
                // gives QUOTED_ID, error, EOF.
                pos = source.Length;
                return (int)Token.error;
            }
            pos += m.Length;
            yylval.s = m.Value;
            foreach (Token t in forms) {
                if (!m.Groups[t.ToString()].Success) continue;
                // Examples: [Name] gives Name, 'O''Neil' gives O'Neil, and ?2 gives 2.
                if (t == Token.QUOTED_ID) yylval.s = m.Value.Substring(1, m.Length - 2);
                if (t == Token.STRING) yylval.s = m.Value.Substring(1, m.Length - 2).Replace("''", "'");
                if (t == Token.PARAM) yylval.s = m.Value.Substring(1);
                return (int)t;
            }
            Token word;
            return (int)(words.TryGetValue(m.Value, out word) ? word : Token.error);
        }
    }
}
