// Stand-in for DevExpress.Data.Filtering (not the real library): CriteriaOperator holding criteria text and ExpressionEvaluator testing objects against it through an ADO.NET row filter, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Data;
using DevExpress.Data.Filtering;

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter criteria in its text form ("[Name] LIKE 'A%' And [Count] > 3").</summary>
    public partial class CriteriaOperator
    {
        private readonly string text;

        protected CriteriaOperator(string text) { this.text = text ?? ""; }

        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria)) return null;
            string text = criteria;
            if (parameters != null)
                foreach (object parameter in parameters)
                {
                    int index = text.IndexOf('?');
                    if (index < 0) break;
                    text = text.Substring(0, index) + ToLiteral(parameter) + text.Substring(index + 1);
                }
            // Parse keeps the text as given and checks no syntax, unlike DevExpress, which throws
            // on malformed criteria; here a bad criteria only fails later, when
            // ExpressionEvaluator hands it to DataTable.Select.
            return new CriteriaOperator(text);
        }

        public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? "" : criteria.text; }

        public override string ToString() { return text; }

        public override bool Equals(object obj)
        {
            var other = obj as CriteriaOperator;
            return !ReferenceEquals(other, null) && other.text == text;
        }

        public override int GetHashCode() { return text.GetHashCode(); }

        private static string ToLiteral(object value)
        {
            if (value == null) return "NULL";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is DateTime) return "#" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#";
            if (value is bool) return (bool)value ? "True" : "False";
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>Tests objects against a criteria: each object's property values go into a one-row table that the criteria filters.</summary>
    public partial class ExpressionEvaluator
    {
        private readonly PropertyDescriptorCollection properties;
        private readonly DataTable table;
        private readonly string filter;

        public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria) : this(properties, criteria, true) { }

        public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria, bool caseSensitive)
        {
            this.properties = properties;
            filter = CriteriaOperator.ToString(criteria);
            table = new DataTable { CaseSensitive = caseSensitive };
            foreach (PropertyDescriptor property in properties)
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // Columns of types other than primitives, string, decimal and DateTime hold the
                // value's ToString text, so such properties, enums included, compare as strings,
                // whereas the real evaluator compares the values themselves.
                table.Columns.Add(property.Name, type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) ? type : typeof(string));
            }
        }

        /// <summary>Whether the object meets the criteria (an empty criteria fits everything).</summary>
        public bool Fit(object theObject)
        {
            if (string.IsNullOrEmpty(filter)) return true;
            table.Rows.Clear();
            DataRow row = table.NewRow();
            foreach (PropertyDescriptor property in properties)
            {
                object value = property.GetValue(theObject);
                DataColumn column = table.Columns[property.Name];
                row[column] = value == null ? DBNull.Value : column.DataType == typeof(string) && !(value is string) ? value.ToString() : value;
            }
            table.Rows.Add(row);
            return table.Select(filter).Length > 0;
        }
    }
}
