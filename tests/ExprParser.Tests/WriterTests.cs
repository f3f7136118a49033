/*
 * Checks that a parsed tree writes back in two notations. ToExpr uses the parser's own upper-case
 * form, and ToDEExpr uses a Pascal-case form with #yyyy-MM-dd# dates and StartsWith, EndsWith and
 * Contains calls. Each row pairs the two spellings of one condition, and both round-trip tests
 * parse each spelling and expect the exact text back.
 */
using System.Collections.Generic;
using Xunit;

namespace ExprParser.Tests
{
    public class WriterTests
    {
        // Own notation, DevExpress notation: the same tree.
        public static IEnumerable<object[]> Rows = new[] {
            new object[] { "[Name] = 'O''Neil'", "[Name] = 'O''Neil'" },
            new object[] { "[Created] >= '31.01.2024'd", "[Created] >= #2024-01-31#" },
            new object[] { "[Created] <= '31.01.2024 13:45:00'd", "[Created] <= #2024-01-31 13:45:00#" },
            new object[] { "TRUE", "True" },
            new object[] { "[A] = 1 AND ([B] = 2.0 OR NOT ([C] <> -3 AND [D] > 0.00001))", "[A] = 1 And ([B] = 2.0 Or Not ([C] <> -3 And [D] > 0.00001))" },
            new object[] { "[A] < 1 AND [B] <= 2 OR NOT [C] IS NULL", "[A] < 1 And [B] <= 2 Or Not [C] Is Null" },
            new object[] { "[Name] = 'Sm'*", "StartsWith([Name], 'Sm')" },
            new object[] { "[Name] = *'th'", "EndsWith([Name], 'th')" },
            new object[] { "[Name] = *'mi'*", "Contains([Name], 'mi')" },
            new object[] { "[Name] IS NOT NULL", "[Name] Is Not Null" },
            new object[] { "ISNULLOREMPTY([Name])", "IsNullOrEmpty([Name])" },
            new object[] { "NOT ISNULLOREMPTY([Name])", "Not IsNullOrEmpty([Name])" },
            new object[] { "[Name] LIKE 'S%'", "[Name] Like 'S%'" },
            new object[] { "[Name] NOT LIKE 'S%'", "[Name] Not Like 'S%'" },
        };

        /// <summary>
        /// A date equality is written back as the day range the parser made of it, with the next
        /// day as the exclusive bound. Such a condition cannot read back to its own text, so the
        /// rows use only &gt;= and &lt;= on dates.
        /// </summary>
        [Fact]
        public void ExampleConditionWritesBothNotations()
        {
            var a = ExprAST.parse("[Name] = 'Sm'* AND ([Count] >= 5 OR [Created] = '31.01.2024'd)");
            Assert.Equal("[Name] = 'Sm'* AND ([Count] >= 5 OR [Created] >= '31.01.2024'd AND [Created] < '01.02.2024'd)", a.ToExpr);
            Assert.Equal("StartsWith([Name], 'Sm') And ([Count] >= 5 Or [Created] >= #2024-01-31# And [Created] < #2024-02-01#)", a.ToDEExpr);
        }

        [Theory]
        [MemberData(nameof(Rows))]
        public void OwnNotationReadsBackToTheSameText(string own, string de)
        {
            // Exact text is expected, so numbers keep their written form: 2.0 keeps its decimal
            // point and 0.00001 is not written in exponent form.
            Assert.Equal(own, ExprAST.parse(own).ToExpr);
            Assert.Equal(own, ExprAST.parse(de).ToExpr);
        }

        [Theory]
        [MemberData(nameof(Rows))]
        public void DevExpressNotationReadsBackToTheSameText(string own, string de)
        {
            Assert.Equal(de, ExprAST.parse(own).ToDEExpr);
            Assert.Equal(de, ExprAST.parse(de).ToDEExpr);
        }
    }
}
