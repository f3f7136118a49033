// Stand-in for the BpNT record API of the host program, written from the calls of
// ExprParserSyledor/ExprParserEvaluate.cs: one record, read field by field.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BpNT
{
    public interface IAutoFields
    {
        AutoField this[string name] { get; }
    }

    public class AutoField
    {
        private readonly object value;

        public AutoField(object value)
        {
            this.value = value;
        }

        public bool IsNull { get { return value == null; } }

        public dynamic AsVariant { get { return value; } }

        public string AsString { get { return Convert.ToString(value, CultureInfo.InvariantCulture); } }
    }

    /// <summary>An in-memory record: field name to value, where null is a null field.</summary>
    public class AutoFields : Dictionary<string, object>, IAutoFields
    {
        AutoField IAutoFields.this[string name] { get { return new AutoField(this[name]); } }
    }
}
