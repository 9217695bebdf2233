// Stand-in for the outside library SubSonic 3 (no registry here serves it): only the members this project calls, written from its callers.
// From<T>() reads the table named like T; Where lambdas are evaluated in memory over its rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic.DataProviders;

namespace SubSonic.Query
{
    /// <summary>
    /// 查询：From指定表（实体类名即表名），Where追加lambda条件
    /// </summary>
    public class SqlQuery
    {
        private Type _fromType;
        private readonly List<Delegate> _wheres = new List<Delegate>();

        public SqlQuery From<T>() where T : new()
        {
            _fromType = typeof(T);
            return this;
        }

        public SqlQuery Where<T>(Expression<Func<T, bool>> expression)
        {
            if (expression != null) _wheres.Add(expression.Compile());
            return this;
        }

        public int GetRecordCount()
        {
            return Execute().Count;
        }

        public List<T> ExecuteTypedList<T>() where T : new()
        {
            return Execute().Cast<T>().ToList();
        }

        private List<object> Execute()
        {
            // Unlike SubSonic, which builds the WHERE into the SQL, this stub reads the whole
            // table and applies the Where lambdas in memory.
            DataTable table = DataProvider.ExecuteDataTable(new QueryCommand("SELECT * FROM `" + _fromType.Name + "`"));
            List<object> result = new List<object>();
            foreach (DataRow row in table.Rows)
            {
                object item = Activator.CreateInstance(_fromType);
                foreach (DataColumn column in table.Columns)
                {
                    PropertyInfo property = _fromType.GetProperty(column.ColumnName);
                    if (property == null || row[column] == DBNull.Value) continue;
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(item, Convert.ChangeType(row[column], type));
                }
                if (_wheres.All(where => (bool)where.DynamicInvoke(item))) result.Add(item);
            }
            return result;
        }
    }

    /// <summary>
    /// Select查询
    /// </summary>
    public class Select : SqlQuery
    {
    }

    /// <summary>
    /// 条件连接方式
    /// </summary>
    public enum ConstraintType
    {
        Where,
        And
    }

    /// <summary>
    /// 比较方式
    /// </summary>
    public enum Comparison
    {
        Equals
    }
}
