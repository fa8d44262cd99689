using Dapper;
using DALTATO.Dapper.Sql.Common.Param;
using System;
using System.Collections.Generic;

namespace DALTATO.Dapper.Sql.Common.Param
{
    /// <summary>The parameters of a query, named @p0, @p1, ... in the order they are added.</summary>
    public class SqlParams
    {
        public DynamicParameters Parameters { get; } = new DynamicParameters();

        public string Add(object value)
        {
            var name = "@p" + Parameters.ParameterNames.AsList().Count;
            Parameters.Add(name, value);
            return name;
        }
    }
}

namespace DALTATO.Dapper.Sql.SqlCompare
{
    /// <summary>A WHERE clause of comparisons joined by AND; a comparison with a null value is left out.</summary>
    public class SqlWhere
    {
        private readonly List<string> _conditions = new List<string>();
        private readonly SqlParams _params;

        public SqlWhere(SqlParams parameters)
        {
            _params = parameters;
        }

        public SqlWhere Equal(string column, object value) => Compare(column, "=", value);

        public SqlWhere AtLeast(string column, object value) => Compare(column, ">=", value);

        public SqlWhere AtMost(string column, object value) => Compare(column, "<=", value);

        private SqlWhere Compare(string column, string op, object value)
        {
            if (value != null)
                _conditions.Add($"{column} {op} {_params.Add(value)}");
            return this;
        }

        public override string ToString() => _conditions.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", _conditions);
    }
}

namespace DALTATO.Dapper.Sql.SqlOrder
{
    public static class SqlOrderBy
    {
        /// <summary>" ORDER BY column DESC" for the order "desc" (any case), else ascending.</summary>
        public static string By(string column, string order) => $" ORDER BY {column} {(string.Equals(order, "desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC")}";
    }
}
