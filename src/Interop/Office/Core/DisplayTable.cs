/*
 * Shows one database table in an editable grid. The constructor stores the table name, an optional
 * query and the DBMethod helper, Load applies the edit flags, and Refresh2 runs the query, sorts
 * it, picks a key column and binds the result to dgvMain. Row, column and cell edits become
 * insert, delete, alter and update statements, and most are followed by Refresh2, so the grid
 * reloads from the database rather than tracking its own changes. tbName, Sql and IDColName are
 * shared by the handlers; choosing a table in toolcmb1 resets them. Backup, restore and script
 * execution work on files chosen in dialogs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    partial class DisplayTable : Form
    {
        /// <summary>
        /// Name of the table being shown. Refresh2 does nothing while it is empty, and the
        /// generated statements put it in square brackets.
        /// </summary>
        string tbName="";

        /// <summary>
        /// Key column chosen by the last Refresh2. Empty means none was found: row deletion is then
        /// refused, toolAddRow_Click offers to add ID20, and cell edits look for a key of their
        /// own.
        /// </summary>
        string IDColName="";
        /// <summary>
        /// Query shown in the grid. When it is empty, Refresh2 fills in a select * on tbName, and
        /// toolAddRow_Click reads its where clause to prefill new rows.
        /// </summary>
        string Sql="";
        DBMethod db = null;
        /// <summary>
        /// Checked only in DisplayTable_Load, so changing it after the form has loaded has no
        /// effect on the toolbar; toolbtnLoadTables_Click sets both flags back to true.
        /// </summary>
        internal bool bCanEditRow = true;
        internal bool bCanEditColumn = true;

        /// <summary>
        /// Refresh2 rewrites this as the prefix plus [tbName], cutting everything from the first
        /// '[' first. For example, Title "Gears" with tbName "T1" becomes "Gears[T1]", and the next
        /// refresh cuts it back to "Gears" before appending again.
        /// </summary>
        internal string Title = "";

        /// <summary>
        /// Optional map from grid column name to header text. An empty-string value hides the
        /// column, and names not in the map keep their own header.
        /// </summary>
        internal System.Collections.Hashtable htColumnNames;

        internal DisplayTable(string tbname, DBMethod dbtool)
        {
            // InitializeComponent has to create the controls before anything touches them; no data
            // is read until Load calls Refresh2.
            InitializeComponent();
            tbName = tbname;
            db = dbtool;
        }
        /// <summary>
        /// Chains to the two-argument constructor, then stores a custom query so that Refresh2 uses
        /// it instead of building the default select.
        /// </summary>
        internal DisplayTable(string tbname, DBMethod dbtool,string strsql):this(tbname,dbtool)
        {
            Sql = strsql;
        }



        internal void DisplayTable_Load(object sender, EventArgs e)
        {
            // The flags are applied before the first load. Only the add and delete items are
            // disabled, so cell edits still reach dataGridViewMain_CellValueChanged.
            if (!this.bCanEditRow)
            {
                this.toolAddRow.Enabled = this.toolDeleteRow.Enabled = false;
            }
            if (!this.bCanEditColumn)
            {
                this.toolAddCol.Enabled = this.toolDeleteCol.Enabled = false;
            }
            Refresh2();
            // Refresh2 has already appended [tbName] to Title, so this branch is taken only when
            // tbName is empty and Refresh2 returned early.
            if (Title.Length == 0)
            {
                this.Text = tbName;
            }
            else
            {
                this.Text = Title;
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            Refresh2();
        }


        /// <summary>
        /// Set around the DataSource assignment so that dataGridViewMain_CellValueChanged ignores
        /// value changes raised while binding and issues no updates for them.
        /// </summary>
        bool isLoading;

        /// <summary>
        /// Reloads everything from the database: it runs Sql, sorts by ID or Sort, chooses
        /// IDColName, binds, marks the key column, applies htColumnNames and resizes the form to
        /// fit the data.
        /// </summary>
        void Refresh2()
        {
            if (tbName.Length == 0)
            {
                return;
            }
            // Unbinding and clearing the columns first keeps columns from a previous table or
            // query from staying in the grid.
            this.dgvMain.DataSource = null;
            this.dgvMain.Columns.Clear();
            if (Title.IndexOf('[') != -1)
            {
                Title = Title.Remove(Title.IndexOf('['));
            }
            Title = Title + "[" + tbName + "]";
            if (Sql.Length == 0)
            {
                Sql = "select * from [" + this.tbName + "]";
            }
            System.Data.DataTable tb = db.DBTable(Sql);
            System.Data.DataView dv = tb.DefaultView;
            // The DataView sort is copied out with ToTable so the bound table itself is in order.
            // ID wins when both ID and Sort exist.
            if (tb.Columns.Contains("ID"))
            {
                dv.Sort = "ID";
                tb = dv.ToTable();
            }
            else if (tb.Columns.Contains("Sort"))
            {
                dv.Sort = "Sort";
                tb = dv.ToTable();
            }



            // Common key names are tried first, then every other column in table order; names
            // already listed are skipped. For example, columns Name and ID give the order ID20,
            // id20, ID2, id2, ID, id, 编号, Name, and the loop skips names the table lacks.
            ArrayList fields = new ArrayList();
            fields.Add("ID20");
            fields.Add("id20");
            fields.Add("ID2");
            fields.Add("id2");
            fields.Add("ID");
            fields.Add("id");
            fields.Add("编号");
            foreach (System.Data.DataColumn col in tb.Columns)
            {
                if (!fields.Contains(col.ColumnName))
                {
                    fields.Add(col.ColumnName);
                }
            }

            foreach (object fieldname in fields)
            {
                if (tb.Columns.Contains(fieldname.ToString()))
                {
                    System.Data.DataColumn dc = tb.Columns[fieldname.ToString()];
                    // A column the schema already marks as unique or auto-increment is accepted
                    // without querying.
                    if (dc.Unique || dc.AutoIncrement)
                    {
                        IDColName = dc.ColumnName;
                        break;
                    }

                    // Otherwise the column is tested against the data itself, reusing the
                    // from-part of Sql minus any order by so the test covers the rows on show. Sql
                    // must contain "from", or Substring is passed -1 and throws.
                    string sswhere = Sql.Substring(Sql.ToLower().IndexOf("from"));
                    if (sswhere.ToLower().IndexOf("order by") != -1)
                    {
                        sswhere = sswhere.Remove(sswhere.ToLower().IndexOf("order by"));
                    }
                    // The column counts as a key when count(col) equals count(distinct col), that
                    // is, when its non-null values are all different. For example, 5 and 5
                    // qualifies, but 5 and 4 does not.
                    object obj1 = db.FirstValue("select count(" + dc.ColumnName + ")" + sswhere);
                    object obj2 = db.FirstValue("select count(distinct " + dc.ColumnName + ") " + sswhere);
                    if (obj1.ToString() == obj2.ToString())
                    {
                        IDColName = dc.ColumnName;
                        break;
                    }
                }
            }

            // Sizing is set to plain resizing while the table is bound, then switched to fit all
            // headers and cells once the data is in.
            this.dgvMain.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            isLoading = true;
            this.dgvMain.DataSource = tb;
            isLoading = false;

            this.dgvMain.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;


            //set colors
            if (IDColName.Length > 0)
            {
                DataGridViewCellStyle gray = new DataGridViewCellStyle();
                gray.BackColor = Color.Gray;
                // The key column is made read-only and gray because its values identify rows in
                // the update and delete statements.
                this.dgvMain.Columns[IDColName].ReadOnly = true;
                this.dgvMain.Columns[IDColName].DefaultCellStyle = gray;
            }
            
            if (htColumnNames != null)
            {
                foreach (DataGridViewColumn dgvc in this.dgvMain.Columns)
                {
                    if (htColumnNames.Contains(dgvc.Name))
                    {
                        string str = htColumnNames[dgvc.Name].ToString();
                        if (str.Length == 0)
                        {
                            dgvc.Visible = false;
                        }
                        else
                        {
                            dgvc.HeaderText = str;
                        }
                    }

                }
            }



            WinFormMethod winm1 = new WinFormMethod();

            // The form's size follows the grid's data area, plus fixed margins of 30 and 100
            // pixels.
            this.Width = 30 + winm1.getDGVDataAreaWidth(this.dgvMain,1000,200);
            this.Height = 100 + winm1.getDGVDataAreaHeight(this.dgvMain, 800, 200);
        }

        /// <summary>
        /// Inserts a row directly into the database and then reloads. Values come from the selected
        /// row if there is one, otherwise from type defaults, and are then overridden by the
        /// field=value terms in Sql's where clause. If the insert fails, it is retried with fewer
        /// columns.
        /// </summary>
        private void toolAddRow_Click(object sender, EventArgs e)
        {
            if(this.dgvMain.DataSource.GetType()!=typeof(System.Data.DataTable))
            {
                // When the grid is not bound to a DataTable, an empty grid row is added and the
                // database is not touched.
                this.dgvMain.Rows.Add();
                return;
            }
            System.Data.DataTable tb = (System.Data.DataTable)this.dgvMain.DataSource;
            if (IDColName == "")
            {
                // With no key column, the user may add ID20 through toolAddID20Col. The insert
                // continues whichever button is pressed.
                if (Interop.Office.Core.StringOperate.Alert("此表没有标识列，无法新建行，要自动添加标识列以完成新建行吗？", "提示"
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.toolAddID20Col.PerformClick();
                }
            }

            //record selected row
            int selectedRowIndex1 = -1;
            // Only the first selected row serves as the template, and its index is reused to
            // reselect a row after the reload.
            DataGridViewRow selectedDGVRow = null;
            if (this.dgvMain.SelectedRows.Count > 0)
            {
                selectedDGVRow = this.dgvMain.SelectedRows[0];
                selectedRowIndex1 = selectedDGVRow.Index;
            }

            

            ArrayList alFields = new ArrayList();
            ArrayList alValues = new ArrayList();

            foreach (System.Data.DataColumn dc in tb.Columns)
            {
                // Auto-increment columns, and columns named id or id20 in any letter case, are
                // left for the database to fill.
                if (!dc.AutoIncrement && dc.ColumnName.ToLower() != "id" && dc.ColumnName.ToLower() != "id20")
                {
                    object objVal = "";
                    if (selectedDGVRow != null)
                    {
                        // With a template row, every other column's value is copied as is, integer
                        // columns included, because the max+1 branch runs only when nothing is
                        // selected.
                        objVal = selectedDGVRow.Cells[dc.ColumnName].Value;
                    }
                    else
                    {
                        if (dc.DataType == typeof(string))
                        {
                            objVal = "";
                        }
                        else if (dc.DataType == typeof(Int16) || dc.DataType == typeof(Int32) || dc.DataType == typeof(Int64))
                        {
                            // Without a template row, an integer column gets one more than its
                            // current maximum, or 1 when the column is empty or all null; for
                            // example, max 7 gives 8. These fields are appended at the end, while
                            // the others go to the front.
                            object objmax = db.FirstValue("select max(" + dc.ColumnName + ") from [" + tbName + "]");
                            if (objmax == null || objmax.ToString().Length == 0)
                            {
                                alValues.Add(1);
                            }
                            else
                            {
                                alValues.Add(Convert.ToInt32(objmax) + 1);
                            }
                            alFields.Add(dc.ColumnName);
    
                            continue;
                        }
                        else if (dc.DataType == typeof(double) || dc.DataType == typeof(float) || dc.DataType == typeof(decimal))
                        {
                            objVal = 0.0;
                        }
                        else if (dc.DataType == typeof(bool))
                        {
                            objVal = false;
                        }
                        else if (dc.DataType == typeof(DateTime))
                        {
                            objVal = System.DateTime.Now;
                        }
                    }                        
                    // Inserting at index 0 reverses the order of these fields. Every change to
                    // alFields has a matching change to alValues at the same index, so names and
                    // values stay paired.
                    alValues.Insert(0, objVal);
                    alFields.Insert(0, dc.ColumnName);
                }
                 
            }


            // The where clause is read as field=value pairs, so a row added while a filtered query
            // is shown matches that filter.
            if (Sql.Length > 0)
            {
                int wherePosition = Sql.ToLower().IndexOf("where");
                if (wherePosition != -1)
                {
                    string sswhere = Sql.Substring(wherePosition + 5);
                    int groupbyPosition = sswhere.ToLower().IndexOf("group by");
                    if (groupbyPosition != -1)
                    {
                        sswhere = sswhere.Remove(groupbyPosition);
                    }

                    int orderbyPosition = sswhere.ToLower().IndexOf("order by");
                    if (orderbyPosition != -1)
                    {
                        sswhere = sswhere.Remove(orderbyPosition);
                    }



                    // Example: " [d]=10 and name like 'M%' " becomes " d=10 , name = M ", which
                    // splits into " d", "10 ", " name ", " M ". This yields d→10 and name→M.
                    sswhere = System.Text.RegularExpressions.Regex.Replace(sswhere, @"\b(and|AND|or|OR)\b", ",").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "").Replace("'", "").Replace("like", "=").Replace("LIKE", "=").Replace("%", "");
                    String[] swhere = sswhere.Split(new char[] { ',', '=' });

                    // Tokens are taken two at a time, field then value. A pair whose field is not
                    // a table column is skipped, and a failed conversion or a value index past the
                    // end is swallowed by the empty catch.
                    for (int k = 0; k < swhere.Length; k = k + 2)
                    {
                   
                        try
                        {
                            string ssfield = swhere[k].TrimStart().TrimEnd();
                            if(!tb.Columns.Contains(ssfield))
                            {
                                continue;
                            }
                            string ssvalue=swhere[k+1].TrimStart().TrimEnd();

                            int index1 = alFields.IndexOf(ssfield);
                            if (index1 ==- 1)
                            {
                                alFields.Add(ssfield);
                                // SerializeInfo.ToType converts the text to the column's type. A
                                // field already in the list is overwritten, so the filter wins
                                // over the template row.
                                alValues.Add(SerializeInfo.ToType(tb.Columns[ssfield].DataType , ssvalue));
                    
                            }
                            else
                            {
                                alValues[index1] = SerializeInfo.ToType(tb.Columns[ssfield].DataType, ssvalue);
                            }

                        }
                        catch { }

                    }
                }
            }

  

            if (alValues.Count == 0)
            {
                return;
            }

            // count starts at all fields. Each pass builds the insert from the first count fields
            // with matching @ parameters.
            int count = alValues.Count;
            int result;

            while (true)
            {
                string ss = "insert into [" + tbName + "](";
                for (int k = 0; k < count; k++)
                {
                    ss += "[" + alFields[k].ToString() + "],";
                }
                ss = ss.TrimEnd(new char[] { ',' });
                ss += ") values(";
                for (int k = 0; k < count; k++)
                {
                    ss += "@" + alFields[k].ToString() + ",";
                }
                ss = ss.TrimEnd(new char[] { ',' });
                ss += ")";
                SerializeInfo si = new SerializeInfo();
                result = -1;
                try
                {
                    result = db.Excute(ss, si.ArrayListToArr(alFields), si.ArrayListToObj(alValues));
                }
                catch
                {
                    // When Excute throws, the last field is dropped and the statement is rebuilt.
                    // For example, 4 fields retry with 3, 2 and then 1; if the last attempt fails
                    // too, result stays -1. The appended integer and filter fields are therefore
                    // the first to go.
                    count--;
                    if (count >= 1)
                    {
                        continue;
                    }
                }
                break;
            }

            // Success means exactly one affected row. The grid is reloaded first, and the old
            // selection index is then selected again.
            if (result == 1)
            {
                Refresh2();
                if(selectedRowIndex1>=0)
                {
                    this.dgvMain.ClearSelection();
                    this.dgvMain.Rows[selectedRowIndex1].Selected = true;
                }
            }
            else
            {
                StringOperate.Alert("修改失败!受影响的行数:" + result.ToString());
            }
        }

        private void toolDeleteRow_Click(object sender, EventArgs e)
        {
            // Deletes each selected row by its IDColName value, then reloads once if anything was
            // removed.
            if (this.dgvMain.SelectedRows.Count <= 0)
            {
                return;
            }
            if (IDColName == "")
            {
                StringOperate.Alert("没法修改,没有Id 列");
                return;
            }
            int totalnum = 0;
            int count = this.dgvMain.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                DataGridViewRow dgr = dgvMain.SelectedRows[i];
                
                string ss = "delete from [" + tbName + "] where [" + IDColName + "]=@" + IDColName;
                // The sum of affected counts over all selected rows decides between reloading and
                // showing the failure alert.
                int result = db.Excute(ss, new string[] { "@" + IDColName }, new object[] { dgr.Cells[IDColName].Value });
                totalnum += result;
            }
            if(totalnum>0)
            {
                Refresh2();
            }
            else
            {
                StringOperate.Alert("修改失败!受影响的行数:0");
            }
        }

        private void dataGridViewMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Value changes raised during binding are not user edits and must not be written back.
            if (isLoading)
            {
                return;
            }

            // Header cells report -1 as their row or column index.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }

            string colName = dgvMain.Columns[e.ColumnIndex].Name;

            DataGridViewCell dgvCell = dgvMain.Rows[e.RowIndex].Cells[e.ColumnIndex];
            string keyColName = IDColName;
            // Without a key column, the other columns of the edited row are searched for one whose
            // current value occurs exactly once in the table, and that column serves as the key
            // for this update only. The edited column is excluded because its stored value still
            // differs from the grid.
            if (IDColName == "")
            {

                foreach (DataGridViewColumn dgvColumn in dgvMain.Columns)
                {
                    string name1 = dgvColumn.Name;
                    if (name1 != colName)
                    {
                        object objVal = dgvMain.Rows[e.RowIndex].Cells[name1].Value;
                        if (db.FirstValue("select count(*) from [" + tbName + "] where [" + name1 + "]=@" + name1,
                                new string[] { "@" + name1 },
                                new object[] { objVal }).ToString() == "1")
                        {
                            keyColName = name1;
                            break;
                        }
                    }
                }
            }
            if (keyColName.Length == 0)
            {
                StringOperate.Alert("没法修改,没有Id 列");
                return;
            }
            string ss = "update [" + tbName + "] set [" + colName + "] = @" + colName + " where " + keyColName + "=@" + keyColName;
            int result = db.Excute(ss, new string[] { "@" + colName, "@" + keyColName }, new object[] { dgvCell.Value, dgvMain.Rows[e.RowIndex].Cells[keyColName].Value });
            // Any count other than 1, such as 0 for no match or more for repeated key values, is
            // only reported; the grid keeps the edited value.
            if (result != 1)
            {

                StringOperate.Alert("Error:" + result.ToString());
            }
        }

        private void toolAddCol_Click(object sender, EventArgs e)
        {
            // Maps the type combo's text to a column definition. Unrecognized text, including the
            // initial 选择类型, falls back to NVARCHAR (40) NULL.
            string ss = " NVARCHAR (40) NULL";
            if (toolcmbTypeList.Text== "文本")
            {
                ss = " NVARCHAR (50) NULL";
            }
            else if (toolcmbTypeList.Text == "整数")
            {
                ss = " int null";
            }
            else if (toolcmbTypeList.Text == "小数")
            {
                ss = " real";
            }
            else if (toolcmbTypeList.Text == "备注")
            {
                ss = " ntext null";
            }
            else if (toolcmbTypeList.Text == "是否")
            {
                ss = " bit null default 1";
            }
            else if (toolcmbTypeList.Text == "新ID列")
            {

                // 新ID列 picks the first unused name among ID, ID2, ID3 and so on; with ID and ID2
                // present it chooses ID3. It writes the name and 自动增加 back into the toolbar boxes.
                int intid = 1;
                string strcol = "ID";
                while(this.dgvMain.Columns.Contains(strcol))
                {
                    intid++;
                    strcol = "ID" + intid.ToString();
                }
                toolTxtColName.Text = strcol;
                toolcmbTypeList.Text = "自动增加";
                ss = "  autoincrement(1)";
            }
            else if (toolcmbTypeList.Text == "自动增加")
            {
                ss = "  autoincrement(1)";
            }

            string colname = toolTxtColName.Text;
            if (colname.Length == 0)
            {
                StringOperate.Alert("请输入列的名称!");
                return;
            }

            // The check runs against the loaded grid columns, so a column hidden through
            // htColumnNames still counts as existing.
            if (this.dgvMain.Columns.Contains(colname))
            {
                StringOperate.Alert("此名称[" + colname + "] 已经存在,请重新输入!");
                return;

            }

            // The result is not checked; Refresh2 shows whatever state the statement left behind.
            string strsql = "ALTER TABLE [" + tbName + "] ADD [" + colname + "]" + ss;
            db.Excute(strsql);
            Refresh2();


        }

        private void toolAddID20Col_Click(object sender, EventArgs e)
        {
            // Any existing ID20 column is dropped and the grid reloaded first, so the new ID20 is
            // created fresh.
            if(this.dgvMain.Columns.Contains("ID20"))
            {
                db.Excute("alter table [" + tbName + "] drop column [ID20]");
                Refresh2();
            }


            // The toolbar boxes serve as the parameters for toolAddCol_Click, so whatever the user
            // typed there is overwritten.
            this.toolTxtColName.Text = "ID20";
            this.toolcmbTypeList.Text = "自动增加";
            this.toolAddCol_Click(null,null);
        }

        private void toolDeleteCol_Click(object sender, EventArgs e)
        {
            if (this.dgvMain.SelectedCells.Count == 0)
            {
                StringOperate.Alert("请点击选中要删除的列!");
                return;
            }
            // Only the column of the first selected cell is used. The key column is refused so
            // that later row edits still have a key.
            DataGridViewCell dgvc = this.dgvMain.SelectedCells[0];
            string colname = this.dgvMain.Columns[dgvc.ColumnIndex].Name;
            if (colname == IDColName)
            {
                StringOperate.Alert("无法删除索引列!");
                return;
            }
            if (StringOperate.Alert("确实要删除数据列:" + colname + " 吗?", "删除确认",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string strsql = "ALTER TABLE [" + tbName + "] DROP COLUMN [" + colname + "]";
                db.Excute(strsql);
                Refresh2();
            }
        }

        private void 设此列为主键ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dgvMain.SelectedCells.Count == 0)
            {
                StringOperate.Alert("请点击选中要删除的列!");
                return;
            }
            DataGridViewCell dgvc = this.dgvMain.SelectedCells[0];
            string colname = this.dgvMain.Columns[dgvc.ColumnIndex].Name;

            // The grid is not reloaded, so IDColName reflects the new key only after the next
            // Refresh2.
            db.Excute("alter table [" + tbName + "] add primary key(" + colname + ")");
        }

        private void 列值替换工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dgvMain.SelectedCells.Count == 0)
            {
                StringOperate.Alert("请点击选中要操作的列!");
                return;
            }
            DataGridViewCell dgvc = this.dgvMain.SelectedCells[0];
            string colname = this.dgvMain.Columns[dgvc.ColumnIndex].Name;
            // StrReplace is opened as a modeless window on dgvMain and the chosen column name.
            StrReplace sr = new StrReplace(this.dgvMain, colname);
            sr.Show();

        }


        private void btnSaveTable_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.AddExtension = true;
            // The file name defaults to the table name with .dat; entering a name ending in .xml
            // makes SaveTable write XML instead.
            sf.FileName = this.tbName;
            sf.DefaultExt = ".dat";
            sf.Filter = "dat files|*.dat|all files|*.*";

            if (sf.ShowDialog() == DialogResult.OK)
            {
                SaveTable(sf.FileName);
            }



        }

        /// <summary>
        /// 备份表到文件(.xml 或 .dat)
        /// </summary>
        internal void SaveTable(string fileName)
        {
            // The data always comes from a select * on tbName rather than from Sql, so a filtered
            // view is still backed up in full. The .xml test ignores letter case, and XML is
            // written without schema.
            string fileNameandPath = fileName;

            backMethod bm1 = new backMethod();
            System.Data.DataTable tb = db.DBTable("select * from [" + this.tbName + "]");
            if (fileName.ToLower().EndsWith(".xml"))
            {
                System.Data.DataSet ds1 = new System.Data.DataSet();
                ds1.Tables.Add(tb);
                ds1.WriteXml(fileName, System.Data.XmlWriteMode.IgnoreSchema);
                return;
            }

            // Any other extension, not just .dat, gets the text format from ChangeTBToString,
            // written as UTF-8.
            string ss = bm1.ChangeTBToString(tb);
            bm1.WriteTextFileCreate(fileName, ss, Encoding.UTF8);
        }

        private void btnLoadTable_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();

            op.Filter = "dat files|*.dat|all files|*.*";
            // Several files can be restored after a single overwrite confirmation, and the summary
            // text from LoadTables is shown at the end.
            op.Multiselect = true;
            if (op.ShowDialog() == DialogResult.OK)
            {
                string[] fns = op.FileNames;
                if (fns == null || fns.Length == 0)
                {
                    return;
                }

                if (StringOperate.Alert("确实要覆盖数据库中现有的表吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }


                StringOperate.Alert(LoadTables(fns));
            }

        }




        /// <summary>
        /// 从 .dat 文件还原表, 表名为文件名
        /// </summary>
        internal string LoadTables(string[] fns)
        {
            string result1 = "";
            backMethod bm1 = new backMethod();
            foreach (string fn1 in fns)
            {

                // The table name is the file name without folder or extension, and either slash
                // counts as a separator; for example, C:\bak/Gear.dat gives Gear.
                string tbname1 = System.IO.Path.GetFileNameWithoutExtension(fn1.Substring(fn1.LastIndexOfAny(new char[] { '\\', '/' }) + 1));

                bool bComplete = false;
                System.Data.DataTable tb = bm1.readDatFileToTB(fn1, ref bComplete);

                // The value returned by CreateTable is reported as the number of rows inserted.
                int intInsertedTimes = db.CreateTable(tb, tbname1);
                // Each string column is narrowed step by step to varchar 150, 100, 50 and then 20.
                // The first ALTER that throws stops narrowing that column, leaving it at the last
                // width that succeeded.
                string[] arrLens = { "150", "100", "50", "20" };
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    if (col.DataType == typeof(string))
                    {
                        foreach (string len in arrLens)
                        {
                            try
                            {
                                db.Excute("alter table [" + tbname1 + "] alter column [" + col.ColumnName + "] varchar(" + len + ") null");
                            }
                            catch
                            {
                                break;
                            }
                        }
                    }
                }
                result1 += "【" + tbname1 + "】成功插入：" + intInsertedTimes + " 行数据！" + Environment.NewLine;
            }
            return result1;
        }

        private void toolbtnLoadTables_Click(object sender, EventArgs e)
        {
            // Lists every table name in toolcmb1 and turns editing back on, whatever flags the
            // caller set.
            toolcmb1.Items.Clear();

            foreach (object tbName in db.GetAllTableNames())
            {
                toolcmb1.Items.Add(tbName.ToString());
            }
            this.toolStripMgr.Enabled = true;

            this.bCanEditColumn = true;
            this.bCanEditRow = true;
            this.toolAddRow.Enabled = this.toolDeleteRow.Enabled = true;
            this.toolAddCol.Enabled = this.toolDeleteCol.Enabled = true;
        }

        private void toolcmb1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ss = toolcmb1.SelectedItem.ToString();
            // Switching tables clears IDColName, Sql and htColumnNames, so Refresh2 builds the
            // default query and searches for a new key. Title keeps its prefix.
            this.tbName = ss;
            IDColName = "";
            Sql = "";
            this.htColumnNames = null; 
            Refresh2();
        }

        private void toolExcuteSql_Click(object sender, EventArgs e)
        {
            // The word tb or table with a space on each side is replaced by the current table
            // name; a trailing "from tb" with no space after it is left as is.
            string newSql = this.tooltxtSql.Text.Replace(" tb ", " " + this.tbName + " ");
            newSql = newSql.Replace(" table ", " " + this.tbName + " ");
            if (newSql.ToLower().TrimStart().StartsWith("select"))
            {
                // A select becomes the grid's Sql, and later refreshes and the where parsing in
                // toolAddRow_Click use it until another table is picked. Other statements are
                // executed and their affected count is shown.
                Sql = newSql;
                Refresh2();
                return;
            }
            int result=db.Excute(newSql);
            StringOperate.Alert("受影响的行数:" + result.ToString());         


        }

        private void toolExcuteTxtSql_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "txt files(单行执行)|*.txt|sql files(多行执行)|*.sql|all files|*.*";
            if (op.ShowDialog() == DialogResult.OK)
            {
                if (StringOperate.Alert("确实要执行选中的Sql语句吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {


                    // Runs only after a second confirmation, then shows the error text returned by
                    // ExcuteSqlFile after 操作完毕.
                    StringOperate.Alert("操作完毕！" + ExcuteSqlFile(op.FileName));
                }
            }
        }


        /// <summary>
        /// 执行文件中的 Sql: .txt 每行一句, .sql 整个文件一次; 返回未执行的语句及原因
        /// </summary>
        internal string ExcuteSqlFile(string fileName)
        {
            string errors = "";
            StringOperate so1 = new StringOperate();
            string ssExt = System.IO.Path.GetExtension(fileName).ToLower();
            if (ssExt == ".txt")
            {
                // Each line runs on its own, so a failing line is recorded with its message and
                // the remaining lines still run. Empty lines are skipped.
                string[] sqls = so1.ReadTextFile(fileName, null, true).ToArray();
                foreach (string sql in sqls)
                {
                    if (sql.Length > 0)
                    {
                        try
                        {
                            db.Excute(sql);
                        }
                        catch (Exception ex)
                        {
                            errors += Environment.NewLine + sql + ": " + ex.Message;
                        }
                    }
                }
            }
            else if (ssExt == ".sql")
            {
                // The whole file goes through a single Excute call with no catch, so an error
                // reaches the caller instead of being added to errors.
                string str = so1.ReadTextFile(fileName, null);
                if (str.Length > 0)
                {
                    db.Excute(str);
                }
            }
            else
            {
                // Any other extension runs nothing and returns only this message.
                errors = Environment.NewLine + "只执行 .txt 或 .sql 文件";
            }
            return errors;
        }

        private void DeleteRepeatedB_Click(object sender, EventArgs e)
        {

            string tablename = this.tbName;

            // For each row read up front, deletes the rows with the same b and a larger ID20,
            // keeping the smallest ID20 for each b. For example, b=5 at ID20 1, 3 and 7 leaves
            // only 1. The table needs ID20 and b columns.
            System.Data.DataTable tb = db.DBTable("select * from [" + tablename + "]");
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                object id20 = tb.Rows[i]["ID20"];
                object blot = tb.Rows[i]["b"];
                db.Excute("delete from [" + tablename + "] where b=@b and [ID20]>@ID20",
                    new string[] { "@b", "@ID20" }, new object[] { blot, id20 });
            }
        }

        private void FillBFromLengthTable_Click(object sender, EventArgs e)
        {
            string tablename = this.tbName;

            string lengthtable = "BlotGB5780_86_length";

            // For each row, looks up b in BlotGB5780_86_length by matching d and length, and
            // writes it back keyed on ID20. Rows with no match are left unchanged.
            System.Data.DataTable tb = db.DBTable("select * from [" + tablename + "]");
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                object id20 = tb.Rows[i]["ID20"];

                object d1 = tb.Rows[i]["d"];

                object length = tb.Rows[i]["length"];

                string strwhere = " from [" + lengthtable + "] where d=@d and length=@length";
                object objCount = db.FirstValue("select count(*)" + strwhere,
                    new string[] { "@d", "@length" }, new object[] { d1, length });
                if (objCount != null && objCount != DBNull.Value && Convert.ToInt32(objCount) > 0)
                {
                    object b1 = db.FirstValue("select b" + strwhere,
                        new string[] { "@d", "@length" }, new object[] { d1, length });
                    db.Excute("update [" + tablename + "] set b=@b where ID20=@ID20",
                        new string[] { "@b", "@ID20" }, new object[] { b1, id20 });
                }
            }
        }

        private void toolCreateMinMax_Click(object sender, EventArgs e)
        {
            // Works on the companion table named tbName plus "_length". When the grid has no min
            // column, it adds min and max, fills them per row, and then rebuilds the companion
            // table.
            string tablelength = this.tbName + "_length";
            if (!this.dgvMain.Columns.Contains("min"))
            {

                this.toolTxtColName.Text = "min";
                this.toolcmbTypeList.Text = "整数";
                // PerformClick runs toolAddCol_Click before returning, including its Refresh2, so
                // the loop over dgvMain.Rows below works on the reloaded grid.
                this.toolAddCol.PerformClick();

                this.toolTxtColName.Text = "max";
                this.toolcmbTypeList.Text = "整数";
                this.toolAddCol.PerformClick();

                foreach (DataGridViewRow dgr in this.dgvMain.Rows)
                {
                    object d = dgr.Cells["d"].Value;
                    // min and max are the smallest and largest length stored in the companion
                    // table for this row's d. Each row is updated by IDColName, so a key column
                    // must have been found.
                    object objMin = db.FirstValue("select min(length) from [" + tablelength + "] where [d]=@d", new string[] { "@d" }, new object[] { d });
                    object objMax = db.FirstValue("select max(length) from [" + tablelength + "] where [d]=@d", new string[] { "@d" }, new object[] { d });



                    object id = dgr.Cells[this.IDColName].Value;
                    db.Excute("update [" + this.tbName + "] set [min]=@min where [" + this.IDColName + "] =@" + this.IDColName,
                        new string[] { "@min", "@" + this.IDColName }, new object[] { objMin, id });
                    db.Excute("update [" + this.tbName + "] set [max]=@max where [" + this.IDColName + "] =@" + this.IDColName,
                        new string[] { "@max", "@" + this.IDColName }, new object[] { objMax, id });

                }
            }
            // When index_3 lists more than one entry for this companion table, the user must
            // confirm first. The name is quoted with doubled apostrophes.
            System.Data.DataTable dtblengthtableindex = db.DBTable("select * from [index_3] where [LongTableName]='" + tablelength.Replace("'", "''") + "'");
            if (dtblengthtableindex.Rows.Count > 1)
            {
                string strmods = "";
                foreach (System.Data.DataRow drlengthtableindex in dtblengthtableindex.Rows)
                {
                    strmods += "[" + drlengthtableindex["name"].ToString() + "]";
                }
                if (StringOperate.Alert("长度表由以下模型共享，要继续执行吗？" + Environment.NewLine + strmods, "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            // Distinct lengths are read before the delete and then reinserted one row each. For
            // example, lengths 10, 10 and 20 become two rows, 10 and 20, and rows with length 0 or
            // less are not deleted.
            System.Data.DataTable tb = db.DBTable("select distinct [length] from [" + tablelength + "]");

            db.Excute("delete from [" + tablelength + "] where length>0");
            foreach (System.Data.DataRow drlength in tb.Rows)
            {
                object length = drlength["length"];
                db.Excute("insert into [" + tablelength + "](length) values(@length)", new string[] { "@length" }, new object[] { length });
            }
            // The column list is read again so that display, d, b and weight are changed only if
            // they exist.
            System.Data.DataTable tblengthtable = db.DBTable("select * from [" + tablelength + "]");
            if (tblengthtable.Columns.Contains("display"))
            {
                db.Excute("update [" + tablelength + "] set [display]=true");
            }
            if (tblengthtable.Columns.Contains("d"))
            {
                db.Excute("alter table [" + tablelength + "] drop column [d]");
            }
            if (tblengthtable.Columns.Contains("b"))
            {
                db.Excute("alter table [" + tablelength + "] drop column [b]");
            }
            if (tblengthtable.Columns.Contains("weight"))
            {
                db.Excute("alter table [" + tablelength + "] drop column [weight]");
            }

            // Reloads the main table so the new min and max columns appear.
            Refresh2();
        }


        

    }
}
