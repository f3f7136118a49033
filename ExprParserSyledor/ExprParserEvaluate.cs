/*
 * Evaluates a parsed filter expression tree as true or false against one record's fields, which
 * are read by name through IAutoFields. checkExpression recurses through AND, OR and NOT nodes. At
 * each comparison node it reads the field named by the left child d1 and compares it with the
 * literal in the right child d2, whose op picks which typed parameter is used. FieldIsNull is
 * checked before any field value is read, so a null field gives a fixed result for each operator
 * instead of a comparison.
 */
using System;
using System.IO;

using ExprParser;
using BpNT;
namespace ExprParserSyledor
{
	public static class ExprParserEvaluate
	{
		/// <summary>
		/// Returns the truth of ast for data; comparison nodes expect d1 to be a field-name node
		/// whose strParam holds the field name.
		/// </summary>
		public static bool checkExpression(IAutoFields data, ExprParser.ExprAST ast)
		{
			switch (ast.op)
			{
				case ExprASTOps.FieldName:
				case ExprASTOps.IntValue:
				case ExprASTOps.FloatValue:
				case ExprASTOps.StringValue:
				case ExprASTOps.DateValue:
				case ExprASTOps.DateTimeValue:
					// Literal and field-name nodes have no truth value of their own, so reaching
					// one directly throws; they only appear as operands of a comparison.
					throw new ArgumentException();
				case ExprASTOps.ANDExpr:
					// && and || short-circuit, so once the left subtree decides the result the
					// right one is never evaluated and cannot throw.
					return checkExpression(data, ast.d1) && checkExpression(data, ast.d2);
				case ExprASTOps.ORExpr:
					return checkExpression(data, ast.d1) || checkExpression(data, ast.d2);
				case ExprASTOps.NotExpr:
					return !checkExpression(data, ast.d1);
				case ExprASTOps.tautology:
					return true;
				case ExprASTOps.isNull:
					return FieldIsNull(data, ast.d1.strParam);
				case ExprASTOps.isNotNull:
					return !FieldIsNull(data, ast.d1.strParam);
				case ExprASTOps.IsNullOrEmpty:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return true;
					}
					// Only an actual empty string counts here; a non-null value of another type,
					// such as 0, gives false.
					object o1 = data[ast.d1.strParam].AsVariant;
					return o1 is string oo1 && oo1 == "";
				case ExprASTOps.NotIsNullOrEmpty:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					object o2 = data[ast.d1.strParam].AsVariant;
					// A non-string value becomes null through as string, and null differs from "",
					// so any non-null non-string field counts as not empty.
					return (o2 as string) != "";
				case ExprASTOps.Equals:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					// Because od is dynamic, the == operators below bind at run time to the
					// field's actual type; for example, an int field compared with a FloatValue
					// literal is promoted to double.
					dynamic od = data[ast.d1.strParam].AsVariant;
					switch (ast.d2.op)
					{
						case ExprASTOps.IntValue:
							// A boolean field is compared with an integer literal by truthiness:
							// with intParam 2, a true field is equal and a false field is not.
							if (od is bool oob)
							{
								return oob == (ast.d2.intParam != 0);
							}
							return od == ast.d2.intParam;
						case ExprASTOps.FloatValue:
							return od == ast.d2.doubleParam;
						case ExprASTOps.StringValue:
							return od == ast.d2.strParam;
						case ExprASTOps.DateValue:
						// A date or date-time operand is compared against dateParam.
						case ExprASTOps.DateTimeValue:
							return od == ast.d2.dateParam;
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.NotEquals:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						// A null field is unequal to every literal, which mirrors Equals returning
						// false for null.
						return true;
					}
					dynamic od1 = data[ast.d1.strParam].AsVariant;
					switch (ast.d2.op)
					{
						case ExprASTOps.IntValue:
							if (od1 is bool oob)
							{
								return oob != (ast.d2.intParam != 0);
							}
							return od1 != ast.d2.intParam;
						case ExprASTOps.FloatValue:
							return od1 != ast.d2.doubleParam;
						case ExprASTOps.StringValue:
							return od1 != ast.d2.strParam;
						case ExprASTOps.DateValue:
						case ExprASTOps.DateTimeValue:
							return od1 != ast.d2.dateParam;
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.GreaterThan:
					// A null field never satisfies an ordering comparison, so GreaterThan and
					// LessEqual can both be false for the same record.
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					switch (ast.d2.op)
					{
						case ExprASTOps.IntValue:
							// AsVariant is used dynamically here as well, so the operator is
							// chosen at run time; a pair of types with no such operator fails when
							// evaluated, not when compiled.
							return data[ast.d1.strParam].AsVariant > ast.d2.intParam;
						case ExprASTOps.FloatValue:
							return data[ast.d1.strParam].AsVariant > ast.d2.doubleParam;
						case ExprASTOps.StringValue:
							return data[ast.d1.strParam].AsVariant > ast.d2.strParam;
						case ExprASTOps.DateValue:
						case ExprASTOps.DateTimeValue:
							return data[ast.d1.strParam].AsVariant > ast.d2.dateParam;
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.LessThan:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					switch (ast.d2.op)
					{
						case ExprASTOps.IntValue:
							return data[ast.d1.strParam].AsVariant < ast.d2.intParam;
						case ExprASTOps.FloatValue:
							return data[ast.d1.strParam].AsVariant < ast.d2.doubleParam;
						case ExprASTOps.StringValue:
							return data[ast.d1.strParam].AsVariant < ast.d2.strParam;
						case ExprASTOps.DateValue:
						case ExprASTOps.DateTimeValue:
							return data[ast.d1.strParam].AsVariant < ast.d2.dateParam;
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.GreaterEqual:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					switch (ast.d2.op)
					{
						case ExprASTOps.IntValue:
							return data[ast.d1.strParam].AsVariant >= ast.d2.intParam;
						case ExprASTOps.FloatValue:
							return data[ast.d1.strParam].AsVariant >= ast.d2.doubleParam;
						case ExprASTOps.StringValue:
							return data[ast.d1.strParam].AsVariant >= ast.d2.strParam;
						case ExprASTOps.DateValue:
						case ExprASTOps.DateTimeValue:
							return data[ast.d1.strParam].AsVariant >= ast.d2.dateParam;
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.LessEqual:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					switch (ast.d2.op)
					{
						case ExprASTOps.IntValue:
							return data[ast.d1.strParam].AsVariant <= ast.d2.intParam;
						case ExprASTOps.FloatValue:
							return data[ast.d1.strParam].AsVariant <= ast.d2.doubleParam;
						case ExprASTOps.StringValue:
							return data[ast.d1.strParam].AsVariant <= ast.d2.strParam;
						case ExprASTOps.DateValue:
						case ExprASTOps.DateTimeValue:
							return data[ast.d1.strParam].AsVariant <= ast.d2.dateParam;
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.BeginsWith:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					switch (ast.d2.op)
					{
						case ExprASTOps.StringValue:
							// The prefix match on AsString uses an invariant-culture comparison,
							// not an ordinal one.
							return data[ast.d1.strParam].AsString.StartsWith(ast.d2.strParam, StringComparison.InvariantCulture);
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.EndsWith:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					switch (ast.d2.op)
					{
						case ExprASTOps.StringValue:
							return data[ast.d1.strParam].AsString.EndsWith(ast.d2.strParam, StringComparison.InvariantCulture);
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.Contains:
					if (FieldIsNull(data, ast.d1.strParam))
					{
						return false;
					}
					switch (ast.d2.op)
					{
						case ExprASTOps.StringValue:
							// string.Contains without a comparison argument is ordinal and
							// case-sensitive, unlike BeginsWith and EndsWith above.
							return data[ast.d1.strParam].AsString.Contains(ast.d2.strParam);
						default:
							throw new InvalidDataException();
					}
				case ExprASTOps.Like:
				case ExprASTOps.NotLike:
					// The pattern operators are recognised but not evaluated here.
					throw new NotSupportedException();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Returns true when the field reports IsNull, or when its variant is null or DBNull, so
		/// every one of these forms of a missing value is treated the same.
		/// </summary>
		private static bool FieldIsNull(IAutoFields data, string name)
		{
			var fieldval = data[name];
			if (fieldval.IsNull)
			{
				return true;
			}

			var v = fieldval.AsVariant;
			return ((v == null) || (v is System.DBNull));
		}
	}
}
