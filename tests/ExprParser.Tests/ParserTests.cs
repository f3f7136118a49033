/*
 * Checks the trees that ExprAST.parse builds: how AND, OR and NOT nest, how whole-day date
 * comparisons are rewritten as ranges, how numbered parameters are typed and placed, how literals
 * and keywords are read, and which inputs are rejected. Each test parses text through Parse, then
 * walks the resulting tree and asserts operation kinds and stored values at fixed positions.
 */
using System;
using Xunit;

namespace ExprParser.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// Passes on the values that placeholders in the text refer to: ?1 takes the first value,
        /// ?2 the second, and so on.
        /// </summary>
        static ExprAST Parse(string text, params object[] parameters)
        {
            return ExprAST.parse(text, parameters);
        }

        [Fact]
        public void ParseNestsAsWritten()
        {
            // The pattern 'Sm'* becomes a BeginsWith node that holds the field name and the
            // prefix, and the parenthesised OR stays whole beneath the NOT.
            var a = Parse("[Name] = 'Sm'* AND NOT ([Count] > 5 OR [Price] IS NULL)");
            Assert.Equal(ExprASTOps.ANDExpr, a.op);
            Assert.Equal(ExprASTOps.BeginsWith, a.d1.op);
            Assert.Equal("Name", a.d1.d1.strParam);
            Assert.Equal("Sm", a.d1.d2.strParam);
            Assert.Equal(ExprASTOps.NotExpr, a.d2.op);
            var or = a.d2.d1;
            Assert.Equal(ExprASTOps.ORExpr, or.op);
            Assert.Equal(ExprASTOps.GreaterThan, or.d1.op);
            Assert.Equal(5, or.d1.d2.intParam);
            Assert.Equal(ExprASTOps.isNull, or.d2.op);
            Assert.Equal("Price", or.d2.d1.strParam);
        }

        [Fact]
        public void AndBindsTighterThanOr()
        {
            // Read as [A] = 1 OR ([B] = 2 AND [C] = 3), so OR is the root.
            var a = Parse("[A] = 1 OR [B] = 2 AND [C] = 3");
            Assert.Equal(ExprASTOps.ORExpr, a.op);
            Assert.Equal(ExprASTOps.ANDExpr, a.d2.op);
        }

        [Fact]
        public void DateComparisonsBecomeDayRanges()
        {
            // A date without a time covers a whole day, so each comparison becomes a range against
            // midnight of that day or the next: = gives >= 31 Jan AND < 1 Feb, <> gives < 31 Jan
            // OR >= 1 Feb, > gives >= 1 Feb, and <= gives < 1 Feb.
            var eq = Parse("[Created] = '31.01.2024'd");
            Assert.Equal(ExprASTOps.ANDExpr, eq.op);
            Assert.Equal(ExprASTOps.GreaterEqual, eq.d1.op);
            Assert.Equal(new DateTime(2024, 1, 31), eq.d1.d2.dateParam);
            Assert.Equal(ExprASTOps.LessThan, eq.d2.op);
            Assert.Equal(new DateTime(2024, 2, 1), eq.d2.d2.dateParam);

            var ne = Parse("[Created] <> #2024-01-31#");
            Assert.Equal(ExprASTOps.ORExpr, ne.op);
            Assert.Equal(ExprASTOps.LessThan, ne.d1.op);
            Assert.Equal(ExprASTOps.GreaterEqual, ne.d2.op);
            Assert.Equal(new DateTime(2024, 2, 1), ne.d2.d2.dateParam);

            var gt = Parse("[Created] > #2024-01-31#");
            Assert.Equal(ExprASTOps.GreaterEqual, gt.op);
            Assert.Equal(new DateTime(2024, 2, 1), gt.d2.dateParam);

            var le = Parse("[Created] <= #2024-01-31#");
            Assert.Equal(ExprASTOps.LessThan, le.op);
            Assert.Equal(new DateTime(2024, 2, 1), le.d2.dateParam);
        }

        [Fact]
        public void ParametersAreTakenByNumberAndType()
        {
            var when = new DateTime(2024, 1, 31, 13, 45, 0);
            // Each placeholder names its position and type. The three ANDs group from the left, so
            // the first comparison sits deepest in the tree. ?3:string* turns into a prefix match,
            // and a DATETIME parameter keeps its time of day.
            var a = Parse("[Count] > ?1:INT AND [Price] < ?2:FLOAT AND [Name] = ?3:string* AND [Created] >= ?4:DATETIME", 5, 2.5, "Sm", when);
            Assert.Equal(ExprASTOps.IntValue, a.d1.d1.d1.d2.op);
            Assert.Equal(5, a.d1.d1.d1.d2.intParam);
            Assert.Equal(2.5, a.d1.d1.d2.d2.doubleParam);
            Assert.Equal(ExprASTOps.BeginsWith, a.d1.d2.op);
            Assert.Equal("Sm", a.d1.d2.d2.strParam);
            Assert.Equal(ExprASTOps.DateTimeValue, a.d2.d2.op);
            Assert.Equal(when, a.d2.d2.dateParam);
        }

        [Fact]
        public void WrongParameterTypeThrows()
        {
            // The string "5" does not satisfy INT, and the * prefix form is rejected for an INT
            // placeholder even when the value is an int.
            Assert.Throws<InvalidOperationException>(() => Parse("[Count] > ?1:INT", "5"));
            Assert.Throws<InvalidOperationException>(() => Parse("[Name] = ?1:INT*", 5));
        }

        /// <summary>
        /// Rejected inputs are a comparison with no right side, empty text, an unclosed quote, and
        /// TRUE combined with another condition.
        /// </summary>
        [Theory]
        [InlineData("[Name] =")]
        [InlineData("")]
        [InlineData("[Name] = 'x")]
        [InlineData("TRUE AND [A] = 1")]
        public void SyntaxErrorThrowsArgumentException(string text)
        {
            Assert.Throws<ArgumentException>(() => Parse(text));
        }

        /// <summary>
        /// Doubled quotes stand for one quote, and a trailing s on an integer is accepted and
        /// dropped. Quoted dates ending in d are read as day.month.year: one with a time of day
        /// gives a DateTimeValue, one without gives a DateValue.
        /// </summary>
        [Theory]
        [InlineData("[A] = 'O''Neil'", ExprASTOps.StringValue, "O'Neil")]
        [InlineData("[A] = 12", ExprASTOps.IntValue, "12")]
        [InlineData("[A] = -12", ExprASTOps.IntValue, "-12")]
        [InlineData("[A] = 12s", ExprASTOps.IntValue, "12")]
        [InlineData("[A] = -1.5", ExprASTOps.FloatValue, "-1.5")]
        [InlineData("[A] >= #2024-01-31#", ExprASTOps.DateValue, "2024-01-31 00:00:00")]
        [InlineData("[A] >= '31.01.2024'd", ExprASTOps.DateValue, "2024-01-31 00:00:00")]
        [InlineData("[A] = #2024-01-31 13:45:00#", ExprASTOps.DateTimeValue, "2024-01-31 13:45:00")]
        [InlineData("[A] = '31.01.2024 13:45:00'd", ExprASTOps.DateTimeValue, "2024-01-31 13:45:00")]
        public void ScannerReadsLiterals(string text, ExprASTOps op, string value)
        {
            var v = Parse(text).d2;
            Assert.Equal(op, v.op);
            // Floats are printed with the invariant culture, so the expected text uses a decimal
            // point on any machine.
            string read = v.op == ExprASTOps.StringValue ? v.strParam
                : v.op == ExprASTOps.IntValue ? v.intParam.ToString()
                : v.op == ExprASTOps.FloatValue ? v.doubleParam.ToString(System.Globalization.CultureInfo.InvariantCulture)
                : v.dateParam.Value.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal(value, read);
        }

        /// <summary>
        /// Lower-case forms of the function name, IS NOT NULL and NOT LIKE are recognised as well
        /// as upper case.
        /// </summary>
        [Theory]
        [InlineData("startswith([Name], 'Sm')", ExprASTOps.BeginsWith)]
        [InlineData("[Name] is not null", ExprASTOps.isNotNull)]
        [InlineData("[Name] not like 'S%'", ExprASTOps.NotLike)]
        public void KeywordsAreReadInAnyCase(string text, ExprASTOps op)
        {
            Assert.Equal(op, Parse(text).op);
        }

        [Fact]
        public void NotIsNullOrEmptyIsNotOverIsNullOrEmpty()
        {
            // NOT before a function is kept as a NotExpr over IsNullOrEmpty, not folded into one
            // node.
            var a = Parse("NOT ISNULLOREMPTY([Name])");
            Assert.Equal(ExprASTOps.NotExpr, a.op);
            Assert.Equal(ExprASTOps.IsNullOrEmpty, a.d1.op);
        }
    }
}
