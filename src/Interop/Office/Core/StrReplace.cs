/*
 * 列值替换工具: replaces a text in every cell of one column of a grid. Each changed cell fires
 * the grid's CellValueChanged, through which the owner writes the change to its table.
 */
using System;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    /// <summary>
    /// Works directly on the grid passed in, so each replacement shows in the grid at once.
    /// </summary>
    internal class StrReplace : Form
    {
        DataGridView m_dgv;
        string m_colName;

        /// <summary>
        /// colName must name a column of dgv, because each row's cell is looked up by that name.
        /// </summary>
        internal StrReplace(DataGridView dgv, string colName)
        {
            InitializeComponent();
            m_dgv = dgv;
            m_colName = colName;
            this.Text = "列值替换工具[" + colName + "]";
        }

        //替换
        internal void btnReplace_Click(object sender, EventArgs e)
        {
            string find = txtFind.Text;
            // An empty search text is refused, since String.Replace throws on an empty old value.
            if (find.Length == 0)
            {
                StringOperate.Alert("请输入要查找的文字!");
                return;
            }
            int count = 0;
            foreach (DataGridViewRow dgr in m_dgv.Rows)
            {
                DataGridViewCell cell = dgr.Cells[m_colName];
                // Null and DBNull cells are skipped.
                if (cell.Value == null || cell.Value == DBNull.Value)
                    continue;
                string text = cell.Value.ToString();
                // Matching is case-sensitive and replaces every occurrence in the cell; for
                // example, finding ab and replacing with x turns abcab into xcx. Only changed
                // cells are counted.
                if (text.Contains(find))
                {
                    cell.Value = text.Replace(find, txtReplace.Text);
                    count++;
                }
            }
            lblResult.Text = "替换了 " + count + " 个单元格";
        }

        #region 自动生成的代码

        internal System.Windows.Forms.TextBox txtFind;
        internal System.Windows.Forms.TextBox txtReplace;
        internal System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.Label lblReplace;
        internal System.Windows.Forms.Label lblResult;

        private void InitializeComponent()
        {
            this.lblFind = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.lblReplace = new System.Windows.Forms.Label();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.btnReplace = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // lblFind
            this.lblFind.Location = new System.Drawing.Point(12, 15);
            this.lblFind.Size = new System.Drawing.Size(60, 20);
            this.lblFind.Text = "查找:";
            // txtFind
            this.txtFind.Location = new System.Drawing.Point(75, 12);
            this.txtFind.Size = new System.Drawing.Size(200, 21);
            this.txtFind.TabIndex = 0;
            // lblReplace
            this.lblReplace.Location = new System.Drawing.Point(12, 45);
            this.lblReplace.Size = new System.Drawing.Size(60, 20);
            this.lblReplace.Text = "替换为:";
            // txtReplace
            this.txtReplace.Location = new System.Drawing.Point(75, 42);
            this.txtReplace.Size = new System.Drawing.Size(200, 21);
            this.txtReplace.TabIndex = 1;
            // btnReplace
            this.btnReplace.Location = new System.Drawing.Point(200, 72);
            this.btnReplace.Size = new System.Drawing.Size(75, 23);
            this.btnReplace.TabIndex = 2;
            this.btnReplace.Text = "替换(&R)";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // lblResult
            this.lblResult.Location = new System.Drawing.Point(12, 77);
            this.lblResult.Size = new System.Drawing.Size(180, 20);
            // StrReplace
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 108);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.lblReplace);
            this.Controls.Add(this.txtReplace);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.lblResult);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StrReplace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
