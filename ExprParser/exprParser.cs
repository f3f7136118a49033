using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Collections.Generic;
using QUT.Gppg;

namespace ExprParser
{
  [GeneratedCode("Gardens Point Parser Generator", "1.5.2")]
internal class exprParser: ShiftReduceParser<ValueType, LexLocation>
  {
      #pragma warning disable 649
      private ExprAST ParserResultAst;
      private IList<object> param;

      internal static ExprAST parse(string expr , IList<object> parameter = null) {
          var scnr = new exprScanner();
          scnr.SetSource(expr, 0);
          var parser = new exprParser(scnr);
          parser.param = parameter;
          parser.Parse();
          return parser.ParserResultAst;
      }

      internal exprParser(exprScanner scnr)
          : base(scnr) { }

      private void parseInteger(ExprAST a) {
          var s = a.strParam;
          if (s.EndsWith("s", StringComparison.InvariantCulture)) {
              s = s.Substring(0,s.Length-1);
          }
          a.intParam = Convert.ToInt64(s, CultureInfo.InvariantCulture);
          a.strParam = null;
      }
      private void parseDouble(ExprAST a) {
          a.doubleParam = Convert.ToDouble(a.strParam, CultureInfo.InvariantCulture);
          a.strParam = null;
      }
      private void parseDate(ExprAST a) {
          var s = a.strParam;
          if (s.StartsWith("#", StringComparison.InvariantCulture)) {
              s = s.Substring(1, s.Length - 2);
          } else {
              s = s.Substring(1, s.Length - 3);
          }
          a.strParam = null;
          if (s.Contains("-")) {
              a.dateParam = DateTime.ParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture);
          }
          else a.dateParam = DateTime.ParseExact(s, "dd.MM.yyyy", CultureInfo.InvariantCulture);
      }
      private void parseDateTime(ExprAST a) {
          var s = a.strParam;
          if (s.StartsWith("#", StringComparison.InvariantCulture)) {
              s = s.Substring(1, s.Length - 2);
          } else {
              s = s.Substring(1, s.Length - 3);
          }
          a.strParam = null;
          if (s.Contains("-")) {
              a.dateParam = DateTime.ParseExact(s, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
          } else a.dateParam = DateTime.ParseExact(s, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
      }

      private void parseParam(ExprAST a, string expectedType) {
          var s = a.strParam;
          a.strParam = null;
          var id = int.Parse(s);
          var obj = param[id-1];
          if (obj is int && expectedType == "INT") {
              a.intParam = (int)obj;
              a.op = ExprASTOps.IntValue;
              return;
          }
          if (obj is double && expectedType == "FLOAT") {
              a.doubleParam = (double)obj;
              a.op = ExprASTOps.FloatValue;
              return;
          }
          if (obj is string && expectedType == "STRING") {
              a.strParam = (string)obj;
              a.op = ExprASTOps.StringValue;
              return;
          }
          if (obj is DateTime && expectedType == "DATETIME") {
              a.dateParam = (DateTime)obj;
              a.op = ExprASTOps.DateTimeValue;
              return;
          }
          throw new InvalidOperationException();
         
      }

      static void assertString(ExprAST e) {
          if (e.op != ExprASTOps.StringValue) {
              throw new InvalidOperationException();
          }
      }


      static Dictionary<int, string> aliases;
      private static Rule[] rules = new Rule[68];
      private static State[] states = new State[110];
      private static string[] nonTerms;

      static exprParser()
      {
	rules[1] = new Rule(-2, new int[]{-1,3});
	rules[2] = new Rule(-1, new int[]{-3});
	rules[3] = new Rule(-1, new int[]{11});
	rules[4] = new Rule(-1, new int[]{2});
	rules[5] = new Rule(-3, new int[]{-3,22,-4});
	rules[6] = new Rule(-3, new int[]{-4});
	rules[7] = new Rule(-4, new int[]{-4,21,-5});
	rules[8] = new Rule(-4, new int[]{-5});
	rules[9] = new Rule(-5, new int[]{23,-3,24});
	rules[10] = new Rule(-5, new int[]{19,-5});
	rules[11] = new Rule(-5, new int[]{-6,12,-7});
	rules[12] = new Rule(-5, new int[]{-6,13,-7});
	rules[13] = new Rule(-5, new int[]{-6,14,-7});
	rules[14] = new Rule(-5, new int[]{-6,15,-7});
	rules[15] = new Rule(-5, new int[]{-6,16,-7});
	rules[16] = new Rule(-5, new int[]{-6,17,-7});
	rules[17] = new Rule(-5, new int[]{-6,12,25,-7});
	rules[18] = new Rule(-5, new int[]{-6,12,-7,25});
	rules[19] = new Rule(-5, new int[]{-6,12,25,-7,25});
	rules[20] = new Rule(-5, new int[]{-6,12,-8});
	rules[21] = new Rule(-5, new int[]{-6,13,-8});
	rules[22] = new Rule(-5, new int[]{-6,14,-8});
	rules[23] = new Rule(-5, new int[]{-6,15,-8});
	rules[24] = new Rule(-5, new int[]{-6,16,-8});
	rules[25] = new Rule(-5, new int[]{-6,17,-8});
	rules[26] = new Rule(-5, new int[]{-6,12,25,-8});
	rules[27] = new Rule(-5, new int[]{-6,12,-8,25});
	rules[28] = new Rule(-5, new int[]{-6,12,25,-8,25});
	rules[29] = new Rule(-5, new int[]{-6,12,-9});
	rules[30] = new Rule(-5, new int[]{-6,13,-9});
	rules[31] = new Rule(-5, new int[]{-6,14,-9});
	rules[32] = new Rule(-5, new int[]{-6,15,-9});
	rules[33] = new Rule(-5, new int[]{-6,16,-9});
	rules[34] = new Rule(-5, new int[]{-6,17,-9});
	rules[35] = new Rule(-5, new int[]{-6,12,-10});
	rules[36] = new Rule(-5, new int[]{-6,13,-10});
	rules[37] = new Rule(-5, new int[]{-6,14,-10});
	rules[38] = new Rule(-5, new int[]{-6,15,-10});
	rules[39] = new Rule(-5, new int[]{-6,16,-10});
	rules[40] = new Rule(-5, new int[]{-6,17,-10});
	rules[41] = new Rule(-5, new int[]{-6,12,-11});
	rules[42] = new Rule(-5, new int[]{-6,13,-11});
	rules[43] = new Rule(-5, new int[]{-6,14,-11});
	rules[44] = new Rule(-5, new int[]{-6,15,-11});
	rules[45] = new Rule(-5, new int[]{-6,16,-11});
	rules[46] = new Rule(-5, new int[]{-6,17,-11});
	rules[47] = new Rule(-5, new int[]{-6,18,20});
	rules[48] = new Rule(-5, new int[]{-6,18,19,20});
	rules[49] = new Rule(-5, new int[]{26,23,-6,31,-7,24});
	rules[50] = new Rule(-5, new int[]{28,23,-6,31,-7,24});
	rules[51] = new Rule(-5, new int[]{27,23,-6,31,-7,24});
	rules[52] = new Rule(-5, new int[]{30,23,-6,24});
	rules[53] = new Rule(-5, new int[]{19,30,23,-6,24});
	rules[54] = new Rule(-5, new int[]{-6,29,-7});
	rules[55] = new Rule(-5, new int[]{-6,19,29,-7});
	rules[56] = new Rule(-9, new int[]{-12});
	rules[57] = new Rule(-9, new int[]{-13});
	rules[58] = new Rule(-6, new int[]{4});
	rules[59] = new Rule(-7, new int[]{5});
	rules[60] = new Rule(-13, new int[]{7});
	rules[61] = new Rule(-12, new int[]{6});
	rules[62] = new Rule(-10, new int[]{8});
	rules[63] = new Rule(-11, new int[]{9});
	rules[64] = new Rule(-8, new int[]{10,32,33});
	rules[65] = new Rule(-8, new int[]{10,32,34});
	rules[66] = new Rule(-8, new int[]{10,32,35});
	rules[67] = new Rule(-8, new int[]{10,32,36});

	states[0] = new State(new int[]{23,8,19,13,4,19,26,86,28,92,27,98,30,104,11,108,2,109},new int[]{-1,1,-3,3,-4,11,-5,12,-6,20});
	states[1] = new State(new int[]{3,2});
	states[2] = new State(-1);
	states[3] = new State(new int[]{22,4,3,-2});
	states[4] = new State(new int[]{23,8,19,13,4,19,26,86,28,92,27,98,30,104},new int[]{-4,5,-5,12,-6,20});
	states[5] = new State(new int[]{21,6,22,-5,3,-5,24,-5});
	states[6] = new State(new int[]{23,8,19,13,4,19,26,86,28,92,27,98,30,104},new int[]{-5,7,-6,20});
	states[7] = new State(-7);
	states[8] = new State(new int[]{23,8,19,13,4,19,26,86,28,92,27,98,30,104},new int[]{-3,9,-4,11,-5,12,-6,20});
	states[9] = new State(new int[]{24,10,22,4});
	states[10] = new State(-9);
	states[11] = new State(new int[]{21,6,22,-6,3,-6,24,-6});
	states[12] = new State(-8);
	states[13] = new State(new int[]{30,15,23,8,19,13,4,19,26,86,28,92,27,98},new int[]{-5,14,-6,20});
	states[14] = new State(-10);
	states[15] = new State(new int[]{23,16});
	states[16] = new State(new int[]{4,19},new int[]{-6,17});
	states[17] = new State(new int[]{24,18});
	states[18] = new State(-52);
	states[19] = new State(-58);
	states[20] = new State(new int[]{12,21,13,47,14,53,15,59,16,65,17,71,18,77,29,81,19,83});
	states[21] = new State(new int[]{25,24,5,29,10,30,6,42,7,44,8,45,9,46},new int[]{-7,22,-8,36,-9,38,-10,39,-11,40,-12,41,-13,43});
	states[22] = new State(new int[]{25,23,21,-11,22,-11,3,-11,24,-11});
	states[23] = new State(-18);
	states[24] = new State(new int[]{5,29,10,30},new int[]{-7,25,-8,27});
	states[25] = new State(new int[]{25,26,21,-17,22,-17,3,-17,24,-17});
	states[26] = new State(-19);
	states[27] = new State(new int[]{25,28,21,-26,22,-26,3,-26,24,-26});
	states[28] = new State(-28);
	states[29] = new State(-59);
	states[30] = new State(new int[]{32,31});
	states[31] = new State(new int[]{33,32,34,33,35,34,36,35});
	states[32] = new State(-64);
	states[33] = new State(-65);
	states[34] = new State(-66);
	states[35] = new State(-67);
	states[36] = new State(new int[]{25,37,21,-20,22,-20,3,-20,24,-20});
	states[37] = new State(-27);
	states[38] = new State(-29);
	states[39] = new State(-35);
	states[40] = new State(-41);
	states[41] = new State(-56);
	states[42] = new State(-61);
	states[43] = new State(-57);
	states[44] = new State(-60);
	states[45] = new State(-62);
	states[46] = new State(-63);
	states[47] = new State(new int[]{5,29,10,30,6,42,7,44,8,45,9,46},new int[]{-7,48,-8,49,-9,50,-10,51,-11,52,-12,41,-13,43});
	states[48] = new State(-12);
	states[49] = new State(-21);
	states[50] = new State(-30);
	states[51] = new State(-36);
	states[52] = new State(-42);
	states[53] = new State(new int[]{5,29,10,30,6,42,7,44,8,45,9,46},new int[]{-7,54,-8,55,-9,56,-10,57,-11,58,-12,41,-13,43});
	states[54] = new State(-13);
	states[55] = new State(-22);
	states[56] = new State(-31);
	states[57] = new State(-37);
	states[58] = new State(-43);
	states[59] = new State(new int[]{5,29,10,30,6,42,7,44,8,45,9,46},new int[]{-7,60,-8,61,-9,62,-10,63,-11,64,-12,41,-13,43});
	states[60] = new State(-14);
	states[61] = new State(-23);
	states[62] = new State(-32);
	states[63] = new State(-38);
	states[64] = new State(-44);
	states[65] = new State(new int[]{5,29,10,30,6,42,7,44,8,45,9,46},new int[]{-7,66,-8,67,-9,68,-10,69,-11,70,-12,41,-13,43});
	states[66] = new State(-15);
	states[67] = new State(-24);
	states[68] = new State(-33);
	states[69] = new State(-39);
	states[70] = new State(-45);
	states[71] = new State(new int[]{5,29,10,30,6,42,7,44,8,45,9,46},new int[]{-7,72,-8,73,-9,74,-10,75,-11,76,-12,41,-13,43});
	states[72] = new State(-16);
	states[73] = new State(-25);
	states[74] = new State(-34);
	states[75] = new State(-40);
	states[76] = new State(-46);
	states[77] = new State(new int[]{20,78,19,79});
	states[78] = new State(-47);
	states[79] = new State(new int[]{20,80});
	states[80] = new State(-48);
	states[81] = new State(new int[]{5,29},new int[]{-7,82});
	states[82] = new State(-54);
	states[83] = new State(new int[]{29,84});
	states[84] = new State(new int[]{5,29},new int[]{-7,85});
	states[85] = new State(-55);
	states[86] = new State(new int[]{23,87});
	states[87] = new State(new int[]{4,19},new int[]{-6,88});
	states[88] = new State(new int[]{31,89});
	states[89] = new State(new int[]{5,29},new int[]{-7,90});
	states[90] = new State(new int[]{24,91});
	states[91] = new State(-49);
	states[92] = new State(new int[]{23,93});
	states[93] = new State(new int[]{4,19},new int[]{-6,94});
	states[94] = new State(new int[]{31,95});
	states[95] = new State(new int[]{5,29},new int[]{-7,96});
	states[96] = new State(new int[]{24,97});
	states[97] = new State(-50);
	states[98] = new State(new int[]{23,99});
	states[99] = new State(new int[]{4,19},new int[]{-6,100});
	states[100] = new State(new int[]{31,101});
	states[101] = new State(new int[]{5,29},new int[]{-7,102});
	states[102] = new State(new int[]{24,103});
	states[103] = new State(-51);
	states[104] = new State(new int[]{23,105});
	states[105] = new State(new int[]{4,19},new int[]{-6,106});
	states[106] = new State(new int[]{24,107});
	states[107] = new State(-52);
	states[108] = new State(-3);
	states[109] = new State(-4);

	for (int sNo = 0; sNo < states.Length; sNo++) states[sNo].number = sNo;

	nonTerms = new string[] {"main", "$accept", "orExpr", "andExpr", "simpleExpr", "field", "string", "param", "number", "datetime", "date", "integer", "float"};
      }

      protected override void Initialize()
      {
	InitSpecialTokens((int)Token.error, (int)Token.EOF);
	InitStates(states);
	InitRules(rules);
	InitNonTerminals(nonTerms);
      }

      protected override void DoAction(int action)
      {
	switch (action)
	{
	  case 2: // main -> orExpr
{
                      ParserResultAst = ValueStack[ValueStack.Depth-1].ast;
                      }
	    break;
	  case 3:
{
                      ParserResultAst = new ExprAST() { op = ExprASTOps.tautology, strParam = null };
                    }
	    break;
	  case 4: // main -> error
{
                      throw new ArgumentException();
                    }
	    break;
	  case 5: // orExpr -> orExpr, OR, andExpr
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.ORExpr, strParam = null};
                    }
	    break;
	  case 6: // orExpr -> andExpr
{
                      CurrentSemanticValue.ast = ValueStack[ValueStack.Depth-1].ast;
                    }
	    break;
	  case 7: // andExpr -> andExpr, AND, simpleExpr
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.ANDExpr, strParam = null };
                    }
	    break;
	  case 8: // andExpr -> simpleExpr
{
                      CurrentSemanticValue.ast = ValueStack[ValueStack.Depth-1].ast;
                    }
	    break;
	  case 9: // simpleExpr -> LPAR, orExpr, RPAR
{
                      CurrentSemanticValue.ast = ValueStack[ValueStack.Depth-2].ast;
                    }
	    break;
	  case 10: // simpleExpr -> NOT, simpleExpr
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-1].ast, d2 = null, op = ExprASTOps.NotExpr, strParam = null };
                    }
	    break;
	  case 11: // simpleExpr -> field, EQUAL, string
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.Equals, strParam = null};
                    }
	    break;
	  case 12: // simpleExpr -> field, UNEQUAL, string
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.NotEquals, strParam = null };
                    }
	    break;
	  case 13: // simpleExpr -> field, GREATER, string
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterThan, strParam = null };
                    }
	    break;
	  case 14: // simpleExpr -> field, LESS, string
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessThan, strParam = null };
                    }
	    break;
	  case 15: // simpleExpr -> field, GEQ, string
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterEqual, strParam = null };
                    }
	    break;
	  case 16: // simpleExpr -> field, LEQ, string
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessEqual, strParam = null };
                    }
	    break;
	  case 17:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.EndsWith, strParam = null };
                    }
	    break;
	  case 18:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-2].ast, op = ExprASTOps.BeginsWith, strParam = null };
                    }
	    break;
	  case 19:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-5].ast, d2 = ValueStack[ValueStack.Depth-2].ast, op = ExprASTOps.Contains, strParam = null };
                    }
	    break;
	  case 20: // simpleExpr -> field, EQUAL, param
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.Equals, strParam = null };
                    }
	    break;
	  case 21: // simpleExpr -> field, UNEQUAL, param
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.NotEquals, strParam = null };
                    }
	    break;
	  case 22: // simpleExpr -> field, GREATER, param
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterThan, strParam = null };
                    }
	    break;
	  case 23: // simpleExpr -> field, LESS, param
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessThan, strParam = null };
                    }
	    break;
	  case 24: // simpleExpr -> field, GEQ, param
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterEqual, strParam = null };
                    }
	    break;
	  case 25: // simpleExpr -> field, LEQ, param
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessEqual, strParam = null };
                    }
	    break;
	  case 26:
{
              
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.EndsWith, strParam = null };
                       assertString(ValueStack[ValueStack.Depth-1].ast);
                    }
	    break;
	  case 27:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-2].ast, op = ExprASTOps.BeginsWith, strParam = null };
                       assertString(ValueStack[ValueStack.Depth-2].ast);
                    }
	    break;
	  case 28:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-5].ast, d2 = ValueStack[ValueStack.Depth-2].ast, op = ExprASTOps.Contains, strParam = null };
                       assertString(ValueStack[ValueStack.Depth-2].ast);
                    }
	    break;
	  case 29: // simpleExpr -> field, EQUAL, number
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.Equals, strParam = null };
                    }
	    break;
	  case 30: // simpleExpr -> field, UNEQUAL, number
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.NotEquals, strParam = null };
                    }
	    break;
	  case 31: // simpleExpr -> field, GREATER, number
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterThan, strParam = null };
                    }
	    break;
	  case 32: // simpleExpr -> field, LESS, number
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessThan, strParam = null };
                    }
	    break;
	  case 33: // simpleExpr -> field, GEQ, number
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterEqual, strParam = null };
                    }
	    break;
	  case 34: // simpleExpr -> field, LEQ, number
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessEqual, strParam = null };
                    }
	    break;
	  case 35: // simpleExpr -> field, EQUAL, datetime
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.Equals, strParam = null };
                    }
	    break;
	  case 36: // simpleExpr -> field, UNEQUAL, datetime
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.NotEquals, strParam = null };
                    }
	    break;
	  case 37: // simpleExpr -> field, GREATER, datetime
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterThan, strParam = null };
                    }
	    break;
	  case 38: // simpleExpr -> field, LESS, datetime
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessThan, strParam = null };
                    }
	    break;
	  case 39: // simpleExpr -> field, GEQ, datetime
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterEqual, strParam = null };
                    }
	    break;
	  case 40: // simpleExpr -> field, LEQ, datetime
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessEqual, strParam = null };
                    }
	    break;
	  case 41: // simpleExpr -> field, EQUAL, date
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterEqual, strParam = null };
                       var r1 = CurrentSemanticValue.ast; 
                       var r2 = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.DateValue, strParam = null }; r2.dateParam = ValueStack[ValueStack.Depth-1].ast.dateParam.Value.AddDays(1);
                       var r3 = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = r2, op = ExprASTOps.LessThan, strParam = null };
                       CurrentSemanticValue.ast = new ExprAST() { d1 = r1, d2 = r3, op = ExprASTOps.ANDExpr, strParam = null };
                    }
	    break;
	  case 42: // simpleExpr -> field, UNEQUAL, date
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessThan, strParam = null };
                       var r1 = CurrentSemanticValue.ast;
                       var r2 = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.DateValue, strParam = null }; r2.dateParam = ValueStack[ValueStack.Depth-1].ast.dateParam.Value.AddDays(1);
                       var r3 = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = r2, op = ExprASTOps.GreaterEqual, strParam = null };
                       CurrentSemanticValue.ast = new ExprAST() { d1 = r1, d2 = r3, op = ExprASTOps.ORExpr, strParam = null };
                    }
	    break;
	  case 43: // simpleExpr -> field, GREATER, date
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterEqual, strParam = null };
                      ValueStack[ValueStack.Depth-1].ast.dateParam = ValueStack[ValueStack.Depth-1].ast.dateParam.Value.AddDays(1);
                    }
	    break;
	  case 44: // simpleExpr -> field, LESS, date
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessThan, strParam = null };
                    }
	    break;
	  case 45: // simpleExpr -> field, GEQ, date
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.GreaterEqual, strParam = null };
                    }
	    break;
	  case 46: // simpleExpr -> field, LEQ, date
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.LessThan, strParam = null };
                       ValueStack[ValueStack.Depth-1].ast.dateParam = ValueStack[ValueStack.Depth-1].ast.dateParam.Value.AddDays(1);
                    }
	    break;
	  case 47: // simpleExpr -> field, IS, NULL
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = null, op = ExprASTOps.isNull, strParam = null };
                    }
	    break;
	  case 48: // simpleExpr -> field, IS, NOT, NULL
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = null, op = ExprASTOps.isNotNull, strParam = null };
                    }
	    break;
	  case 49:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-2].ast, op = ExprASTOps.BeginsWith, strParam = null };
                    }
	    break;
	  case 50:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-2].ast, op = ExprASTOps.EndsWith, strParam = null };
                    }
	    break;
	  case 51:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-2].ast, op = ExprASTOps.Contains, strParam = null };
                    }
	    break;
	  case 52:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-2].ast, d2 = null, op = ExprASTOps.IsNullOrEmpty, strParam = null };
                    }
	    break;
	  case 53:
{
                       CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-2].ast, d2 = null, op = ExprASTOps.NotIsNullOrEmpty, strParam = null };
                    }
	    break;
	  case 54: // simpleExpr -> field, LIKE, string
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-3].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.Like, strParam = null };
                    }
	    break;
	  case 55: // simpleExpr -> field, NOT, LIKE, string
{
                      CurrentSemanticValue.ast = new ExprAST() { d1 = ValueStack[ValueStack.Depth-4].ast, d2 = ValueStack[ValueStack.Depth-1].ast, op = ExprASTOps.NotLike, strParam = null };
                    }
	    break;
	  case 56: // number -> integer
{ CurrentSemanticValue.ast = ValueStack[ValueStack.Depth-1].ast; }
	    break;
	  case 57: // number -> float
{ CurrentSemanticValue.ast = ValueStack[ValueStack.Depth-1].ast; }
	    break;
	  case 58: // field -> QUOTED_ID
{ CurrentSemanticValue.ast = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.FieldName, strParam = ValueStack[ValueStack.Depth-1].s }; }
	    break;
	  case 59:
{ CurrentSemanticValue.ast = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.StringValue, strParam = ValueStack[ValueStack.Depth-1].s }; }
	    break;
	  case 60:
{
                    CurrentSemanticValue.ast = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.FloatValue, strParam = ValueStack[ValueStack.Depth-1].s } ; 
                    parseDouble(CurrentSemanticValue.ast);
                  }
	    break;
	  case 61:
{
                    CurrentSemanticValue.ast = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.IntValue, strParam = ValueStack[ValueStack.Depth-1].s } ; 
                    parseInteger(CurrentSemanticValue.ast);
                  }
	    break;
	  case 62:
{
                    CurrentSemanticValue.ast = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.DateTimeValue, strParam = ValueStack[ValueStack.Depth-1].s } ; 
                    parseDateTime(CurrentSemanticValue.ast);
                  }
	    break;
	  case 63:
{
                    CurrentSemanticValue.ast = new ExprAST() { d1 = null, d2 = null, op = ExprASTOps.DateValue, strParam = ValueStack[ValueStack.Depth-1].s } ; 
                    parseDate(CurrentSemanticValue.ast);
                  }
	    break;
	  case 64:
{
                    CurrentSemanticValue.ast = new ExprAST() { strParam = ValueStack[ValueStack.Depth-3].s } ; 
                    parseParam(CurrentSemanticValue.ast, "INT");
                  }
	    break;
	  case 65:
{
                    CurrentSemanticValue.ast = new ExprAST() { strParam = ValueStack[ValueStack.Depth-3].s } ; 
                    parseParam(CurrentSemanticValue.ast, "FLOAT");
                  }
	    break;
	  case 66:
{
                    CurrentSemanticValue.ast = new ExprAST() { strParam = ValueStack[ValueStack.Depth-3].s } ; 
                    parseParam(CurrentSemanticValue.ast, "STRING");
                  }
	    break;
	  case 67:
{
                    CurrentSemanticValue.ast = new ExprAST() { strParam = ValueStack[ValueStack.Depth-3].s } ; 
                    parseParam(CurrentSemanticValue.ast, "DATETIME");
                  }
	    break;
	}
      }

      protected override string TerminalToString(int terminal)
      {
	if (aliases != null && aliases.ContainsKey(terminal))
	    return aliases[terminal];
        else if (((Token)terminal).ToString() != terminal.ToString(CultureInfo.InvariantCulture))
            return ((Token)terminal).ToString();
        else
            return CharToString((char)terminal);
      }
  }
}
