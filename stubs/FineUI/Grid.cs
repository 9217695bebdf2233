// Stand-in for the outside library FineUI (no registry here serves it): only the members this project calls, written from its callers.
// Rows are System.Web controls, so a page's template controls (e.g. the sort TextBox) are found with System.Web's FindControl.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;

namespace FineUI
{
    /// <summary>
    /// 表格：DataBind时为数据源的每条记录生成一行
    /// </summary>
    public class Grid : Control
    {
        public Grid()
        {
            Rows = new List<GridRow>();
            DataKeyNames = new string[0];
        }

        public int RecordCount { get; set; }

        public object DataSource { get; set; }

        public string[] DataKeyNames { get; set; }

        public List<GridRow> Rows { get; private set; }

        public override void DataBind()
        {
            Rows.Clear();
            IEnumerable source = DataSource is DataTable ? ((DataTable)DataSource).DefaultView : (IEnumerable)DataSource;
            if (source == null) return;
            // This stub casts every item to DataRowView, so only DataTable-style sources bind;
            // FineUI also binds lists of objects.
            foreach (DataRowView item in source)
            {
                GridRow row = new GridRow
                {
                    DataItem = item,
                    DataKeys = DataKeyNames.Select(name => item[name]).ToArray()
                };
                Rows.Add(row);
            }
        }
    }

    /// <summary>
    /// 表格行：DataItem为该行记录，DataKeys为DataKeyNames各列的值
    /// </summary>
    public class GridRow : Control, INamingContainer
    {
        public object DataItem { get; set; }

        public object[] DataKeys { get; set; }
    }
}
