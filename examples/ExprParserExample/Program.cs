/*
 * A command-line demo that parses the first argument, prints it in both notations and, when
 * name=value pairs follow, loads them into an AutoFields record and reports whether
 * checkExpression accepts it. It exits with 2 when there are no arguments, with 1 when parsing or
 * evaluating throws, and otherwise with 0.
 */
using System;
using System.Globalization;
using BpNT;
using ExprParser;
using ExprParserSyledor;

namespace ExprParserExample
{
    // ExprParserExample "<condition>" [name=value ...]
    // Prints the condition in both notations and, given fields, whether that record matches.
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: ExprParserExample \"<condition>\" [name=value ...]");
                return 2;
            }
            ExprAST ast;
            try
            {
                ast = ExprAST.parse(args[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot parse: " + args[0] + " (" + e.GetType().Name + ")");
                return 1;
            }
            Console.WriteLine("own notation:        " + ast.ToExpr);
            Console.WriteLine("DevExpress notation: " + ast.ToDEExpr);
            if (args.Length == 1) return 0;

            var record = new AutoFields();
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                // The split is at the first =, so Note=a=b stores a=b, and a name given twice
                // keeps its last value.
                record[args[i].Substring(0, eq)] = ReadValue(args[i].Substring(eq + 1));
            }
            try
            {
                Console.WriteLine(ExprParserEvaluate.checkExpression(record, ast) ? "the record matches" : "the record does not match");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot evaluate: " + e.GetType().Name);
                return 1;
            }
        }

        /// <summary>
        /// Tries long, double, date and bool in turn, then keeps the text. For example, 5 gives a
        /// long, 5.5 a double, '31.01.2024'd or #2024-01-31# a DateTime after the trim, true a
        /// bool, and an empty value a null field.
        /// </summary>
        static object ReadValue(string text)
        {
            var inv = CultureInfo.InvariantCulture;
            long whole;
            double number;
            DateTime date;
            bool flag;
            if (text == "") return null;
            if (long.TryParse(text, NumberStyles.Integer, inv, out whole)) return whole;
            if (double.TryParse(text, NumberStyles.Float, inv, out number)) return number;
            if (DateTime.TryParseExact(text.Trim('#', '\'', 'd'), new[] { "yyyy-MM-dd", "dd.MM.yyyy", "yyyy-MM-dd HH:mm:ss", "dd.MM.yyyy HH:mm:ss" }, inv, DateTimeStyles.None, out date)) return date;
            if (bool.TryParse(text, out flag)) return flag;
            return text;
        }
    }
}
