using SubSonic.Query;

namespace Solution.DataAccess.DbHelper.ConditionFun
{
    /// <summary>
    /// 查询条件，字段值以参数方式传给数据库
    /// </summary>
    public class SqlqueryCondition
    {
        /// <summary>
        /// 构造查询条件
        /// </summary>
        /// <param name="constraintType">条件连接方式</param>
        /// <param name="columnName">字段名</param>
        /// <param name="comparison">比较方式</param>
        /// <param name="value">字段值</param>
        /// <param name="isOpenParenthesis">是否在条件前加左括号</param>
        /// <param name="isCloseParenthesis">是否在条件后加右括号</param>
        public SqlqueryCondition(ConstraintType constraintType, string columnName, Comparison comparison, object value, bool isOpenParenthesis = false, bool isCloseParenthesis = false)
        {
            // The values are only stored here, and the private setters keep a condition unchanged
            // after construction. The parenthesis flags group neighbouring conditions: opening on
            // the first and closing on the last gives (A OR B).
            ConstraintType = constraintType;
            ColumnName = columnName;
            Comparison = comparison;
            Value = value;
            IsOpenParenthesis = isOpenParenthesis;
            IsCloseParenthesis = isCloseParenthesis;
        }

        /// <summary>
        /// 条件连接方式
        /// </summary>
        public ConstraintType ConstraintType { get; private set; }

        /// <summary>
        /// 字段名
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// 比较方式
        /// </summary>
        public Comparison Comparison { get; private set; }

        /// <summary>
        /// 字段值
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// 是否在条件前加左括号
        /// </summary>
        public bool IsOpenParenthesis { get; private set; }

        /// <summary>
        /// 是否在条件后加右括号
        /// </summary>
        public bool IsCloseParenthesis { get; private set; }
    }
}
