/*
 * Checks that parsed conditions give the expected true or false against records of named field
 * values. Most cases go through Check, which puts one value under field X, parses the condition
 * and evaluates it. A table gives, for each condition, one value that must pass and one that must
 * fail. Further tests cover two-field records, null and DBNull fields, what counts as empty, and
 * operators that parse but cannot be evaluated.
 */
using System;
using System.Collections.Generic;
using BpNT;
using ExprParserSyledor;
using Xunit;

namespace ExprParser.Tests
{
    public class EvaluateTests
    {
        /// <summary>
        /// A new record is built on each call, so cases never share field values.
        /// </summary>
        static bool Check(string condition, object value)
        {
            return ExprParserEvaluate.checkExpression(new AutoFields { { "X", value } }, ExprAST.parse(condition));
        }

        /// <summary>
        /// Day is midnight on 31 January. Moment is 13:45 on that same day, so it falls inside a
        /// date-only literal for that day but differs from Day under a date-and-time literal.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 1, 31);
        static readonly DateTime Moment = new DateTime(2024, 1, 31, 13, 45, 0);

        // Condition on field X, a value that matches, a value that does not.
        public static IEnumerable<object[]> Operators = new[] {
            new object[] { "[X] = 'abc'", "abc", "abd" },
            new object[] { "[X] <> 'abc'", "abd", "abc" },
            new object[] { "[X] = 5", 5, 6 },
            new object[] { "[X] <> 5", 6, 5 },
            new object[] { "[X] > 5", 6, 5 },
            new object[] { "[X] < 5", 4, 5 },
            new object[] { "[X] >= 5", 5, 4 },
            new object[] { "[X] <= 5", 5, 6 },
            new object[] { "[X] = 2.5", 2.5, 2.6 },
            new object[] { "[X] <> 2.5", 2.6, 2.5 },
            new object[] { "[X] > 2.5", 2.6, 2.5 },
            new object[] { "[X] < 2.5", 2.4, 2.5 },
            new object[] { "[X] >= 2.5", 2.5, 2.4 },
            new object[] { "[X] <= 2.5", 2.5, 2.6 },
            new object[] { "[X] = #2024-01-31#", Moment, Day.AddDays(1) },
            new object[] { "[X] <> #2024-01-31#", Day.AddDays(1), Moment },
            new object[] { "[X] > #2024-01-31#", Day.AddDays(1), Moment },
            new object[] { "[X] < #2024-01-31#", Day.AddSeconds(-1), Day },
            new object[] { "[X] >= #2024-01-31#", Day, Day.AddSeconds(-1) },
            new object[] { "[X] <= #2024-01-31#", Moment, Day.AddDays(1) },
            new object[] { "[X] = #2024-01-31 13:45:00#", Moment, Day },
            new object[] { "[X] <> #2024-01-31 13:45:00#", Day, Moment },
            new object[] { "[X] > #2024-01-31 13:45:00#", Moment.AddSeconds(1), Moment },
            new object[] { "[X] < #2024-01-31 13:45:00#", Day, Moment },
            new object[] { "[X] >= #2024-01-31 13:45:00#", Moment, Day },
            new object[] { "[X] <= #2024-01-31 13:45:00#", Moment, Moment.AddSeconds(1) },
            new object[] { "[X] = 'Sm'*", "Smith", "Jones" },
            new object[] { "[X] = *'th'", "Smith", "Jones" },
            new object[] { "[X] = *'mi'*", "Smith", "Jones" },
            new object[] { "[X] IS NULL", null, "" },
            new object[] { "[X] IS NOT NULL", "", null },
            new object[] { "ISNULLOREMPTY([X])", "", "a" },
            new object[] { "NOT ISNULLOREMPTY([X])", "a", "" },
            new object[] { "[X] = 5", true, false },
            new object[] { "[X] <> 0", true, false },
            new object[] { "NOT [X] = 5", 4, 5 },
            new object[] { "[X] > 1 AND [X] < 3", 2, 3 },
            new object[] { "[X] < 1 OR [X] > 3", 4, 2 },
            new object[] { "TRUE", null, null },
        };

        /// <summary>
        /// One parsed tree is evaluated against two records. Name Smith meets the prefix in both,
        /// so the result follows Count alone: 7 &gt; 5 passes and 3 fails.
        /// </summary>
        [Fact]
        public void RecordMatchesCondition()
        {
            var ast = ExprAST.parse("[Name] = 'Sm'* AND [Count] > 5");
            Assert.True(ExprParserEvaluate.checkExpression(new AutoFields { { "Name", "Smith" }, { "Count", 7 } }, ast));
            Assert.False(ExprParserEvaluate.checkExpression(new AutoFields { { "Name", "Smith" }, { "Count", 3 } }, ast));
        }

        /// <summary>
        /// A date-only literal stands for the whole day: Moment meets both = and &lt;=
        /// #2024-01-31#, and one second before midnight is the first value below it. A boolean true
        /// is expected to meet both = 5 and &lt;&gt; 0, and false meets neither.
        /// </summary>
        [Theory]
        [MemberData(nameof(Operators))]
        public void EachOperatorAnswers(string condition, object match, object noMatch)
        {
            Assert.True(Check(condition, match));
            // TRUE holds for any record, so its row has no failing value and the second check is
            // skipped.
            if (condition != "TRUE") Assert.False(Check(condition, noMatch));
        }

        [Fact]
        public void NullFieldsFailComparisonsButNotInequality()
        {
            // Null and DBNull.Value behave alike: every equality, ordering and pattern test on
            // them fails, yet <> 5 holds and ISNULLOREMPTY is true.
            foreach (object nothing in new object[] { null, DBNull.Value })
            {
                Assert.False(Check("[X] = 5", nothing));
                Assert.True(Check("[X] <> 5", nothing));
                Assert.False(Check("[X] > 5", nothing));
                Assert.False(Check("[X] <= #2024-01-31 13:45:00#", nothing));
                Assert.False(Check("[X] = 'a'*", nothing));
                Assert.False(Check("[X] = *'a'*", nothing));
                Assert.True(Check("ISNULLOREMPTY([X])", nothing));
                Assert.False(Check("NOT ISNULLOREMPTY([X])", nothing));
            }
        }

        /// <summary>
        /// Only a missing value or an empty string counts as empty; the number 0 does not, nor does
        /// a string holding one space.
        /// </summary>
        [Fact]
        public void NonTextValuesAreNeverEmpty()
        {
            Assert.False(Check("ISNULLOREMPTY([X])", 0));
            Assert.True(Check("NOT ISNULLOREMPTY([X])", 0));
            Assert.False(Check("ISNULLOREMPTY([X])", " "));
        }

        /// <summary>
        /// LIKE and NOT LIKE parse, but evaluating them throws NotSupportedException.
        /// </summary>
        [Fact]
        public void UnsupportedOperatorsThrow()
        {
            Assert.Throws<NotSupportedException>(() => Check("[X] LIKE 'S%'", "Smith"));
            Assert.Throws<NotSupportedException>(() => Check("[X] NOT LIKE 'S%'", "Smith"));
            // For 2 the left side of AND is already false and no exception is thrown, so the LIKE
            // side is not reached.
            Assert.False(Check("[X] = 1 AND [X] LIKE 'S%'", 2));
            // A field or value is an operand, never a condition of its own.
            Assert.Throws<ArgumentException>(() => ExprParserEvaluate.checkExpression(new AutoFields(), ExprAST.parse("[X] = 1").d1));
        }
    }
}
