/*
 * Measures a grid's natural width and height from its visible headers, columns and rows and clamps
 * each result into a range.
 */
using System;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    /// <summary>
    /// 窗体尺寸计算
    /// </summary>
    class WinFormMethod
    {
        /// <summary>
        /// 表格数据区的宽度(可见列和行标题), 限制在 min 与 max 之间
        /// </summary>
        internal int getDGVDataAreaWidth(DataGridView dgv, int max, int min)
        {
            int width = dgv.RowHeadersVisible ? dgv.RowHeadersWidth : 0;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible) width += col.Width;
            }
            // Example: row headers 41 wide plus columns of 100 and 120 give 261, which becomes 200
            // when max is 200. If min exceeds max, min is returned.
            return Math.Max(min, Math.Min(max, width));
        }

        /// <summary>
        /// 表格数据区的高度(列标题和各行), 限制在 min 与 max 之间
        /// </summary>
        internal int getDGVDataAreaHeight(DataGridView dgv, int max, int min)
        {
            int height = dgv.ColumnHeadersVisible ? dgv.ColumnHeadersHeight : 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Visible) height += row.Height;
            }
            return Math.Max(min, Math.Min(max, height));
        }
    }
}
