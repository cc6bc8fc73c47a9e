// Stand-in for ArcObjects' geodatabase types (ArcMap is a host program, not rebuilt): the tables,
// cursors, rows and query filters the add-in calls, written from its calls. A table lives in an
// SQLite database, so every where clause the add-in writes is evaluated by SQLite; a trailing
// ORDER BY in a where clause orders the cursor. Field names are case-insensitive, as in SQLite.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IQueryFilter
    {
        string WhereClause { get; set; }
        string SubFields { get; set; }
    }

    public class QueryFilterClass : IQueryFilter
    {
        public string WhereClause { get; set; }
        public string SubFields { get; set; }
    }

    public interface IRow
    {
        object get_Value(int index);
    }

    public interface IFeature : IRow
    {
    }

    public interface ICursor
    {
        IRow NextRow();
        int FindField(string name);
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
        int FindField(string name);
    }

    public interface ITable
    {
        ICursor Search(IQueryFilter queryFilter, bool recycling);
        int FindField(string name);
    }

    public interface IFeatureClass
    {
        int FindField(string name);
    }

    public interface ISelectionSet
    {
        int Count { get; }
        void Search(IQueryFilter queryFilter, bool recycling, out ICursor cursor);
    }

    /// <summary>One row of a search: the values in the table's column order.</summary>
    public class Row : IFeature
    {
        internal readonly Fields Fields;
        internal readonly object[] Values;

        internal Row(Fields fields, object[] values)
        {
            Fields = fields;
            Values = values;
        }

        public object get_Value(int index)
        {
            return Values[index];
        }

        /// <summary>The value of a field by name, or null where the row has no such field.</summary>
        public object this[string name]
        {
            get { int i = Fields.Find(name); return i < 0 ? null : Values[i]; }
        }
    }

    /// <summary>A table's column names; FindField ignores case and answers -1 for a missing field.</summary>
    public class Fields
    {
        public readonly string[] Names;

        internal Fields(string[] names)
        {
            Names = names;
        }

        public int Find(string name)
        {
            return Array.FindIndex(Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The rows of one search, read at once.</summary>
    public class Cursor : ICursor, IFeatureCursor
    {
        private readonly Fields _fields;
        private readonly IEnumerator<Row> _rows;

        /// <summary>Every row of the search, whatever NextRow has read.</summary>
        public readonly List<Row> Rows;

        internal Cursor(Fields fields, List<Row> rows)
        {
            _fields = fields;
            Rows = rows;
            _rows = rows.GetEnumerator();
        }

        public IRow NextRow()
        {
            return _rows.MoveNext() ? _rows.Current : null;
        }

        public IFeature NextFeature()
        {
            return (IFeature)NextRow();
        }

        public int FindField(string name)
        {
            return _fields.Find(name);
        }
    }

    /// <summary>A table of the document's SQLite database.</summary>
    public class Table : ITable, IFeatureClass
    {
        private static readonly Regex OrderBy = new Regex(@"\bORDER\s+BY\b", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);

        internal readonly SqliteConnection Connection;
        public readonly string Name;
        public readonly Fields Fields;

        public Table(SqliteConnection connection, string name)
        {
            Connection = connection;
            Name = name;
            var names = new List<string>();
            using (var command = new SqliteCommand("PRAGMA table_info(\"" + name.Replace("\"", "\"\"") + "\")", connection))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    names.Add(reader.GetString(1));
            if (names.Count == 0)
                throw new ArgumentException("The document has no table " + name);
            Fields = new Fields(names.ToArray());
        }

        public int FindField(string name)
        {
            return Fields.Find(name);
        }

        public ICursor Search(IQueryFilter queryFilter, bool recycling)
        {
            return Select(queryFilter == null ? null : queryFilter.WhereClause, null);
        }

        /// <summary>
        /// Rows that meet both where clauses (either may be empty); the ORDER BY at the end of
        /// whereClause, if any, orders them.
        /// </summary>
        internal Cursor Select(string whereClause, string definition)
        {
            string order = null;
            if (!string.IsNullOrWhiteSpace(whereClause))
            {
                Match m = OrderBy.Match(whereClause);
                if (m.Success)
                {
                    order = whereClause.Substring(m.Index);
                    whereClause = whereClause.Substring(0, m.Index);
                }
            }
            var clauses = new List<string>();
            foreach (string clause in new[] { definition, whereClause })
                if (!string.IsNullOrWhiteSpace(clause))
                    clauses.Add("(" + clause + ")");
            string sql = "SELECT * FROM \"" + Name.Replace("\"", "\"\"") + "\"";
            if (clauses.Count > 0)
                sql += " WHERE " + string.Join(" AND ", clauses);
            if (order != null)
                sql += " " + order;

            var rows = new List<Row>();
            using (var command = new SqliteCommand(sql, Connection))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                {
                    var values = new object[Fields.Names.Length];
                    reader.GetValues(values);
                    rows.Add(new Row(Fields, values));
                }
            return new Cursor(Fields, rows);
        }
    }
}
