using System;
using System.Windows.Forms;
using System.Drawing;

namespace Interop.Office.Core
{
    partial class DisplayTable
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvMain = new System.Windows.Forms.DataGridView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolDeleteCol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.设此列为主键ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMgr = new System.Windows.Forms.ToolStrip();
            this.toolAddRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTxtColName = new System.Windows.Forms.ToolStripTextBox();
            this.toolcmbTypeList = new System.Windows.Forms.ToolStripComboBox();
            this.toolAddCol = new System.Windows.Forms.ToolStripButton();
            this.toolAddID20Col = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSaveTable = new System.Windows.Forms.ToolStripButton();
            this.btnLoadTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolExcuteTxtSql = new System.Windows.Forms.ToolStripButton();
            this.toolStripMD = new System.Windows.Forms.ToolStrip();
            this.toolbtnLoadTables = new System.Windows.Forms.ToolStripButton();
            this.toolcmb1 = new System.Windows.Forms.ToolStripComboBox();
            this.tooltxtSql = new System.Windows.Forms.ToolStripTextBox();
            this.toolExcuteSql = new System.Windows.Forms.ToolStripButton();
            this.toolCreateMinMax = new System.Windows.Forms.ToolStripButton();
            this.列值替换工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.contextMenu1.SuspendLayout();
            this.toolStripMgr.SuspendLayout();
            this.toolStripMD.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.ContextMenuStrip = this.contextMenu1;
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMain.Location = new System.Drawing.Point(0, 50);
            this.dgvMain.Name = "dataGridViewMain";
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.Size = new System.Drawing.Size(918, 338);
            this.dgvMain.TabIndex = 2;
            this.dgvMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMain_CellValueChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建行ToolStripMenuItem,
            this.toolStripSeparator4,
            this.toolDeleteRow,
            this.toolDeleteCol,
            this.toolStripSeparator3,
            this.设此列为主键ToolStripMenuItem,
            this.列值替换工具ToolStripMenuItem});
            this.contextMenu1.Name = "contextMenu1";
            this.contextMenu1.Size = new System.Drawing.Size(153, 148);
            // 
            // 新建行ToolStripMenuItem
            // 
            this.新建行ToolStripMenuItem.Image = global::GearDesign.Properties.Resources.file;
            this.新建行ToolStripMenuItem.Name = "新建行ToolStripMenuItem";
            this.新建行ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.新建行ToolStripMenuItem.Text = "新建行";
            this.新建行ToolStripMenuItem.Click += new System.EventHandler(this.toolAddRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            // 
            // toolDeleteRow
            // 
            this.toolDeleteRow.Image = global::GearDesign.Properties.Resources.delete;
            this.toolDeleteRow.Name = "toolDeleteRow";
            this.toolDeleteRow.Size = new System.Drawing.Size(152, 22);
            this.toolDeleteRow.Text = "删除行";
            this.toolDeleteRow.Click += new System.EventHandler(this.toolDeleteRow_Click);
            // 
            // toolDeleteCol
            // 
            this.toolDeleteCol.Image = global::GearDesign.Properties.Resources.delete2;
            this.toolDeleteCol.Name = "toolDeleteCol";
            this.toolDeleteCol.Size = new System.Drawing.Size(152, 22);
            this.toolDeleteCol.Text = "删除列";
            this.toolDeleteCol.Click += new System.EventHandler(this.toolDeleteCol_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // 设此列为主键ToolStripMenuItem
            // 
            this.设此列为主键ToolStripMenuItem.Image = global::GearDesign.Properties.Resources.Key;
            this.设此列为主键ToolStripMenuItem.Name = "设此列为主键ToolStripMenuItem";
            this.设此列为主键ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.设此列为主键ToolStripMenuItem.Text = "设此列为主键";
            this.设此列为主键ToolStripMenuItem.Click += new System.EventHandler(this.设此列为主键ToolStripMenuItem_Click);
            // 
            // toolStripMgr
            // 
            this.toolStripMgr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAddRow,
            this.toolStripSeparator1,
            this.toolTxtColName,
            this.toolcmbTypeList,
            this.toolAddCol,
            this.toolAddID20Col,
            this.toolStripSeparator2,
            this.btnSaveTable,
            this.btnLoadTable,
            this.toolStripSeparator5,
            this.toolRefresh,
            this.toolExcuteTxtSql});
            this.toolStripMgr.Location = new System.Drawing.Point(0, 25);
            this.toolStripMgr.Name = "toolStripMgr";
            this.toolStripMgr.Size = new System.Drawing.Size(918, 25);
            this.toolStripMgr.TabIndex = 4;
            this.toolStripMgr.Text = "toolStrip1";
            // 
            // toolAddRow
            // 
            this.toolAddRow.Image = global::GearDesign.Properties.Resources.file;
            this.toolAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAddRow.Name = "toolAddRow";
            this.toolAddRow.Size = new System.Drawing.Size(64, 22);
            this.toolAddRow.Text = "新建行";
            this.toolAddRow.Click += new System.EventHandler(this.toolAddRow_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolTxtColName
            // 
            this.toolTxtColName.Name = "toolTxtColName";
            this.toolTxtColName.Size = new System.Drawing.Size(80, 25);
            this.toolTxtColName.TextBox.MinimumSize = this.toolTxtColName.Size;//Mono 按文字定宽
            this.toolTxtColName.ToolTipText = "列名称";
            // 
            // toolcmbTypeList
            // 
            this.toolcmbTypeList.DropDownWidth = 120;
            this.toolcmbTypeList.Items.AddRange(new object[] {
            "文本",
            "整数",
            "小数",
            "备注",
            "是否",
            "自动增加",
            "新ID列"});
            this.toolcmbTypeList.Name = "toolcmbTypeList";
            this.toolcmbTypeList.Size = new System.Drawing.Size(85, 25);
            this.toolcmbTypeList.Text = "选择类型";
            this.toolcmbTypeList.ToolTipText = "列类型";
            // 
            // toolAddCol
            // 
            this.toolAddCol.Image = global::GearDesign.Properties.Resources.add;
            this.toolAddCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAddCol.Name = "toolAddCol";
            this.toolAddCol.Size = new System.Drawing.Size(64, 22);
            this.toolAddCol.Text = "新建列";
            this.toolAddCol.Click += new System.EventHandler(this.toolAddCol_Click);
            // 
            // toolAddID20Col
            // 
            this.toolAddID20Col.Image = global::GearDesign.Properties.Resources.add;
            this.toolAddID20Col.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAddID20Col.Name = "toolAddID20Col";
            this.toolAddID20Col.Size = new System.Drawing.Size(88, 22);
            this.toolAddID20Col.Text = "新建标识列";
            this.toolAddID20Col.Click += new System.EventHandler(this.toolAddID20Col_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSaveTable
            // 
            this.btnSaveTable.Image = global::GearDesign.Properties.Resources.backup_16x16;
            this.btnSaveTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveTable.Name = "btnSaveTable";
            this.btnSaveTable.Size = new System.Drawing.Size(64, 22);
            this.btnSaveTable.Text = "备份表";
            this.btnSaveTable.Click += new System.EventHandler(this.btnSaveTable_Click);
            // 
            // btnLoadTable
            // 
            this.btnLoadTable.Image = global::GearDesign.Properties.Resources.restore_16x16;
            this.btnLoadTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadTable.Name = "btnLoadTable";
            this.btnLoadTable.Size = new System.Drawing.Size(64, 22);
            this.btnLoadTable.Text = "还原表";
            this.btnLoadTable.Click += new System.EventHandler(this.btnLoadTable_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = global::GearDesign.Properties.Resources.refresh;
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(52, 22);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolExcuteTxtSql
            // 
            this.toolExcuteTxtSql.Image = global::GearDesign.Properties.Resources.ok_16x16;
            this.toolExcuteTxtSql.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcuteTxtSql.Name = "toolExcuteTxtSql";
            this.toolExcuteTxtSql.Size = new System.Drawing.Size(76, 22);
            this.toolExcuteTxtSql.Text = "执行命令";
            this.toolExcuteTxtSql.Click += new System.EventHandler(this.toolExcuteTxtSql_Click);
            // 
            // toolStripMD
            // 
            this.toolStripMD.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtnLoadTables,
            this.toolcmb1,
            this.tooltxtSql,
            this.toolExcuteSql,
            this.toolCreateMinMax});
            this.toolStripMD.Location = new System.Drawing.Point(0, 0);
            this.toolStripMD.Name = "toolStripMD";
            this.toolStripMD.Size = new System.Drawing.Size(918, 25);
            this.toolStripMD.TabIndex = 5;
            this.toolStripMD.Text = "toolStrip1";
            // 
            // toolbtnLoadTables
            // 
            this.toolbtnLoadTables.Image = global::GearDesign.Properties.Resources.Excel;
            this.toolbtnLoadTables.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnLoadTables.Name = "toolbtnLoadTables";
            this.toolbtnLoadTables.Size = new System.Drawing.Size(88, 22);
            this.toolbtnLoadTables.Text = "加载所有表";
            this.toolbtnLoadTables.Click += new System.EventHandler(this.toolbtnLoadTables_Click);
            // 
            // toolcmb1
            // 
            this.toolcmb1.DropDownHeight = 240;
            this.toolcmb1.DropDownWidth = 200;
            this.toolcmb1.IntegralHeight = false;
            this.toolcmb1.Name = "toolcmb1";
            this.toolcmb1.Size = new System.Drawing.Size(121, 25);
            this.toolcmb1.SelectedIndexChanged += new System.EventHandler(this.toolcmb1_SelectedIndexChanged);
            // 
            // tooltxtSql
            // 
            this.tooltxtSql.Name = "tooltxtSql";
            this.tooltxtSql.Size = new System.Drawing.Size(360, 25);
            this.tooltxtSql.TextBox.MinimumSize = this.tooltxtSql.Size;//Mono 按文字定宽
            // 
            // toolExcuteSql
            // 
            this.toolExcuteSql.Image = global::GearDesign.Properties.Resources.ok_16x16;
            this.toolExcuteSql.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcuteSql.Name = "toolExcuteSql";
            this.toolExcuteSql.Size = new System.Drawing.Size(70, 22);
            this.toolExcuteSql.Text = "执行Sql";
            this.toolExcuteSql.Click += new System.EventHandler(this.toolExcuteSql_Click);
            // 
            // toolCreateMinMax
            // 
            this.toolCreateMinMax.Image = global::GearDesign.Properties.Resources.Copy;
            this.toolCreateMinMax.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCreateMinMax.Name = "toolCreateMinMax";
            this.toolCreateMinMax.Size = new System.Drawing.Size(121, 22);
            this.toolCreateMinMax.Text = "创建min和max列";
            this.toolCreateMinMax.Click += new System.EventHandler(this.toolCreateMinMax_Click);
            // 
            // 列值替换工具ToolStripMenuItem
            // 
            this.列值替换工具ToolStripMenuItem.Name = "列值替换工具ToolStripMenuItem";
            this.列值替换工具ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.列值替换工具ToolStripMenuItem.Text = "列值替换工具";
            this.列值替换工具ToolStripMenuItem.Click += new System.EventHandler(this.列值替换工具ToolStripMenuItem_Click);
            // 
            // DisplayTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 388);
            this.Controls.Add(this.dgvMain);
            this.Controls.Add(this.toolStripMgr);
            this.Controls.Add(this.toolStripMD);
            this.Name = "DisplayTable";
            this.ShowIcon = false;
            this.Text = "数据表查看器";
            this.Load += new System.EventHandler(this.DisplayTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.contextMenu1.ResumeLayout(false);
            this.toolStripMgr.ResumeLayout(false);
            this.toolStripMgr.PerformLayout();
            this.toolStripMD.ResumeLayout(false);
            this.toolStripMD.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        


        #endregion

        internal System.Windows.Forms.DataGridView dgvMain;
        private System.Windows.Forms.ToolStripButton toolAddRow;
        private System.Windows.Forms.ToolStripButton toolAddCol;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox toolTxtColName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripComboBox toolcmbTypeList;
        internal System.Windows.Forms.ToolStrip toolStripMgr;
        internal System.Windows.Forms.ToolStrip toolStripMD;
        private System.Windows.Forms.ToolStripButton toolbtnLoadTables;
        private System.Windows.Forms.ToolStripComboBox toolcmb1;
        private System.Windows.Forms.ToolStripTextBox tooltxtSql;
        private System.Windows.Forms.ToolStripButton toolExcuteSql;
        private System.Windows.Forms.ToolStripButton btnLoadTable;
        private System.Windows.Forms.ToolStripButton btnSaveTable;
        private System.Windows.Forms.ToolStripButton toolAddID20Col;
        private System.Windows.Forms.ContextMenuStrip contextMenu1;
        private System.Windows.Forms.ToolStripMenuItem 设此列为主键ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolExcuteTxtSql;
        private System.Windows.Forms.ToolStripMenuItem 新建行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolDeleteRow;
        private System.Windows.Forms.ToolStripMenuItem toolDeleteCol;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolCreateMinMax;
        private System.Windows.Forms.ToolStripMenuItem 列值替换工具ToolStripMenuItem;








    }
}
