/*
 * Holds a parsed filter condition as a tree of nodes and writes it back as text in two notations.
 * parse hands the text and parameter list to exprParser, which builds the tree. ToExpr and
 * ToDEExpr both call write, which recurses through d1 and d2 and differs only by the de flag.
 * Leaves keep their value in the field that fits op, and operators keep their operands in d1 and
 * d2. Numbers and dates are formatted with the invariant culture, so the text comes out the same
 * on every machine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ExprParser
{
    /// <summary>
    /// FieldName to DateTimeValue are leaves, NotExpr and the four null tests use d1 only,
    /// tautology uses no operand, and every other member uses both d1 and d2.
    /// </summary>
    public enum ExprASTOps {
        FieldName, IntValue, FloatValue, StringValue, DateValue, DateTimeValue,
        ANDExpr, ORExpr, NotExpr, tautology, isNull, isNotNull, IsNullOrEmpty, NotIsNullOrEmpty,
        Equals, NotEquals, GreaterThan, LessThan, GreaterEqual, LessEqual,
        BeginsWith, EndsWith, Contains, Like, NotLike
    }

    /// <summary>
    /// One node of a parsed filter: a field or value (leaf), or an operator over d1 and d2.
    /// </summary>
    public class ExprAST {
        public ExprASTOps op;
        public ExprAST d1;
        public ExprAST d2;
        /// <summary>
        /// Holds the field name for FieldName and the unquoted text for StringValue; write adds the
        /// brackets or quotes.
        /// </summary>
        public string strParam;
        public long intParam;
        public double doubleParam;
        /// <summary>
        /// Read through .Value for DateValue and DateTimeValue, so a null there makes write throw
        /// InvalidOperationException.
        /// </summary>
        public DateTime? dateParam;

        /// <summary>
        /// Parses filter text; ?n:TYPE takes parameter[n-1]. Throws ArgumentException on a syntax error.
        /// </summary>
        public static ExprAST parse(string expr, IList<object> parameter = null) {
            return exprParser.parse(expr, parameter);
        }

        /// <summary>The condition in the own notation, e.g. [Name] = 'Sm'* AND [Created] >= '31.01.2024'd.</summary>
        public string ToExpr {
            get { return write(false); }
        }

        /// <summary>The condition as DevExpress criteria text, e.g. StartsWith([Name], 'Sm') And [Created] >= #2024-01-31#.</summary>
        public string ToDEExpr {
            get { return write(true); }
        }

        // The own notation spells the DevExpress words in upper case.
        private static string word(string w, bool de) {
            // Example: word("Is Not Null", false) gives "IS NOT NULL"; with de the text stays as
            // given.
            return de ? w : w.ToUpperInvariant();
        }

        // Parentheses only around an OR under an AND, and an AND or OR under a NOT.
        private static string operand(ExprAST a, bool de, bool andToo) {
            // andToo is true only for NotExpr. Example: an AND whose d1 is an OR writes (a OR b)
            // AND c, while an AND under an AND stays bare. ORExpr and the comparisons go through
            // binary, which adds no parentheses.
            bool nested = a.op == ExprASTOps.ORExpr || (andToo && a.op == ExprASTOps.ANDExpr);
            return nested ? "(" + a.write(de) + ")" : a.write(de);
        }

        private string binary(string op, bool de) {
            return d1.write(de) + " " + op + " " + d2.write(de);
        }

        private string write(bool de) {
            var inv = CultureInfo.InvariantCulture;
            switch (op) {
                case ExprASTOps.FieldName: return "[" + strParam + "]";
                // Quotes are doubled as the scanner's STRING rule expects, e.g. O'Neil is written
                // 'O''Neil'.
                case ExprASTOps.StringValue: return "'" + strParam.Replace("'", "''") + "'";
                case ExprASTOps.IntValue: return intParam.ToString(inv);
                // The pattern always writes a point and at least one digit after it, e.g. 5 as
                // 5.0, so the scanner reads it back as FLOAT and not as INTEGER.
                case ExprASTOps.FloatValue: return doubleParam.ToString("0.0###################", inv);
                case ExprASTOps.DateValue:
                    // The escapes make the quotes and the d literal: 31 January 2024 becomes
                    // '31.01.2024'd or #2024-01-31#, and the scanner reads both as DATE.
                    return de ? dateParam.Value.ToString("#yyyy-MM-dd#", inv) : dateParam.Value.ToString("\\'dd.MM.yyyy\\'\\d", inv);
                case ExprASTOps.DateTimeValue:
                    return de ? dateParam.Value.ToString("#yyyy-MM-dd HH:mm:ss#", inv) : dateParam.Value.ToString("\\'dd.MM.yyyy HH:mm:ss\\'\\d", inv);
                case ExprASTOps.tautology: return word("True", de);
                case ExprASTOps.ANDExpr: return operand(d1, de, false) + " " + word("And", de) + " " + operand(d2, de, false);
                case ExprASTOps.ORExpr: return binary(word("Or", de), de);
                case ExprASTOps.NotExpr: return word("Not", de) + " " + operand(d1, de, true);
                case ExprASTOps.isNull: return d1.write(de) + " " + word("Is Null", de);
                case ExprASTOps.isNotNull: return d1.write(de) + " " + word("Is Not Null", de);
                case ExprASTOps.IsNullOrEmpty: return word("IsNullOrEmpty", de) + "(" + d1.write(de) + ")";
                case ExprASTOps.NotIsNullOrEmpty: return word("Not IsNullOrEmpty", de) + "(" + d1.write(de) + ")";
                case ExprASTOps.Like: return binary(word("Like", de), de);
                case ExprASTOps.NotLike: return binary(word("Not Like", de), de);
                case ExprASTOps.Equals: return binary("=", de);
                case ExprASTOps.NotEquals: return binary("<>", de);
                case ExprASTOps.GreaterThan: return binary(">", de);
                case ExprASTOps.LessThan: return binary("<", de);
                case ExprASTOps.GreaterEqual: return binary(">=", de);
                case ExprASTOps.LessEqual: return binary("<=", de);
                case ExprASTOps.BeginsWith:
                    // The own notation marks the pattern with stars around the value on the =
                    // operator: [Name] = 'Sm'*, [Name] = *'th', [Name] = *'x'*.
                    return de ? "StartsWith(" + d1.write(de) + ", " + d2.write(de) + ")" : binary("=", de) + "*";
                case ExprASTOps.EndsWith:
                    return de ? "EndsWith(" + d1.write(de) + ", " + d2.write(de) + ")" : d1.write(de) + " = *" + d2.write(de);
                case ExprASTOps.Contains:
                    return de ? "Contains(" + d1.write(de) + ", " + d2.write(de) + ")" : d1.write(de) + " = *" + d2.write(de) + "*";
                default: throw new ArgumentOutOfRangeException();
            }
        }
    }
}
