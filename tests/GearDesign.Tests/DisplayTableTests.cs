/*
 * These tests drive DisplayTable by clicking its tool-strip and context-menu items by name, then
 * read the SQLite file back through Dbsqlite to check that each action reached the database. xUnit
 * makes a new instance for every test, so each test starts with its own random temp folder, a
 * table t holding three rows, and t already chosen in the viewer. Modal message boxes are answered
 * through MainWindowTests.WhenModal. Dispose closes any StrReplace windows and the viewer, then
 * deletes the folder.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Interop.Office.Core;
using Xunit;

namespace GearDesign.Tests
{
    public class DisplayTableTests : IDisposable
    {
        /// <summary>
        /// A random folder per instance keeps each test's database apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Dbsqlite db;
        readonly DisplayTable view;

        public DisplayTableTests()
        {
            Directory.CreateDirectory(dir);
            db = new Dbsqlite("Data Source=" + Path.Combine(dir, "test.db"));
            db.Excute("create table [t](n integer, name text)");
            // The third row's null name is what the replace test expects to come back as DBNull.
            db.Excute("insert into [t] values(1, 'ab'), (2, 'cab'), (3, null)");
            view = new DisplayTable("", db);
            // The view is shown and its table list loaded before a table can be chosen; choosing t
            // fills the grid.
            view.Show();
            Click("toolbtnLoadTables");
            Choose("t");
        }

        public void Dispose()
        {
            // StrReplace windows are found through Application.OpenForms. ToArray copies the list
            // first, because disposing a form changes that collection.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is StrReplace).ToArray())
                f.Dispose();
            view.Dispose();
            Directory.Delete(dir, true);
        }

        void Click(string name)
        {
            // Looks in the three strips in order and takes the first match. A name found in none
            // of them gives null, and PerformClick then throws.
            ToolStripItem item = view.toolStripMD.Items[name] ?? view.toolStripMgr.Items[name]
                ?? view.dgvMain.ContextMenuStrip.Items[name];
            item.PerformClick();
        }

        ToolStripComboBox Tables
        {
            get { return (ToolStripComboBox)view.toolStripMD.Items["toolcmb1"]; }
        }

        void Choose(string table)
        {
            // Opening the drop-down takes the focus from the grid, which ends an edit.
            view.dgvMain.EndEdit();
            Tables.SelectedItem = table;
        }

        void SelectCell(int row, string column)
        {
            view.dgvMain.ClearSelection();
            // Column commands such as delete column, primary key and replace take their column
            // from the one selected cell.
            view.dgvMain.Rows[row].Cells[column].Selected = true;
        }

        DataTable Rows(string sql)
        {
            return db.DBTable(sql);
        }

        string[] Columns(string table)
        {
            // Reading the schema through select * works even on an empty table.
            return Rows("select * from [" + table + "]").Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        void AddColumn(string name, string type)
        {
            // The column name and type are typed into toolStripMgr before the click; "小数" is one
            // of its type names.
            view.toolStripMgr.Items["toolTxtColName"].Text = name;
            view.toolStripMgr.Items["toolcmbTypeList"].Text = type;
            Click("toolAddCol");
        }

        [Fact]
        public void LoadAllTablesListsThemAndChoosingOneShowsItsRows()
        {
            Assert.Contains("t", Tables.Items.Cast<string>());
            Assert.Equal(3, view.dgvMain.Rows.Count);
            Assert.Equal("cab", view.dgvMain.Rows[1].Cells["name"].Value);
        }

        [Fact]
        public void ExecuteSqlShowsASelectAndRunsAnUpdate()
        {
            Assert.True(view.toolStripMD.Items["tooltxtSql"].Width >= 360);
            view.toolStripMD.Items["tooltxtSql"].Text = "select * from t where n > 1";
            Click("toolExcuteSql");
            Assert.Equal(2, view.dgvMain.Rows.Count);

            view.toolStripMD.Items["tooltxtSql"].Text = "update t set name = 'z' where n = 1";
            // Armed before the click, because the update's message box blocks PerformClick until
            // the timer closes it from inside the modal loop.
            MainWindowTests.WhenModal(box => box.Close());
            Click("toolExcuteSql");
            Assert.Equal("z", db.FirstValue("select name from t where n = 1"));
        }

        [Fact]
        public void NewRowAndDeleteRow()
        {
            view.dgvMain.ClearSelection();
            Click("toolAddRow");
            // The added row's n is 4, one past the largest existing value, 3.
            Assert.Equal(4L, db.FirstValue("select max(n) from t"));
            Assert.Equal(4, view.dgvMain.Rows.Count);

            view.dgvMain.ClearSelection();
            view.dgvMain.Rows[3].Selected = true;
            Click("toolDeleteRow");
            Assert.Equal(3L, db.FirstValue("select count(*) from t"));
            Assert.Equal(3, view.dgvMain.Rows.Count);
        }

        [Fact]
        public void EditedCellIsWrittenToTheTable()
        {
            view.dgvMain.Rows[0].Cells["name"].Value = "edited";
            Assert.Equal("edited", db.FirstValue("select name from t where n = 1"));
        }

        [Fact]
        public void EditOnATableWhoseFirstColumnRepeatsChangesThatRowAlone()
        {
            // Blot repeats 6 in its first column, so an edit keyed on that column alone could
            // reach both rows. Ordering by length shows that only the row with length 30 changed.
            db.Excute("create table [Blot](d integer, length integer, name text)");
            db.Excute("insert into [Blot] values(6, 20, 'M6x20'), (6, 30, 'M6x30'), (8, 25, 'M8x25')");
            Click("toolbtnLoadTables");
            Choose("Blot");
            // Disposing the timer stops it if no message box opened.
            using (MainWindowTests.WhenModal(box => box.Close()))
                view.dgvMain.Rows[1].Cells["name"].Value = "M6x30Z";
            Assert.Equal(new object[] { "M6x20", "M8x25", "M6x30Z" },
                Rows("select name from Blot order by length").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void NewColumnAndDeleteColumn()
        {
            AddColumn("price", "小数");
            Assert.Equal(new[] { "n", "name", "price" }, Columns("t"));

            SelectCell(0, "price");
            MainWindowTests.WhenModal(box => box.DialogResult = DialogResult.Yes);
            Click("toolDeleteCol");
            Assert.Equal(new[] { "n", "name" }, Columns("t"));
        }

        [Fact]
        public void NewIdentityColumnNumbersTheRowsAndNewRows()
        {
            // ID20 numbers the rows 1 to 3 in n order and is read-only in the grid. After a second
            // click, a row inserted later still gets the next number, 4.
            Click("toolAddID20Col");
            Assert.Equal(new object[] { 1L, 2L, 3L }, Rows("select ID20 from t order by n").Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.True(view.dgvMain.Columns["ID20"].ReadOnly);

            // A second click makes the column anew; a row added afterwards is numbered too.
            Click("toolAddID20Col");
            db.Excute("insert into t(n) values(9)");
            Assert.Equal(4L, db.FirstValue("select ID20 from t where n = 9"));
        }

        [Fact]
        public void PrimaryKeyMakesTheColumnUnique()
        {
            SelectCell(0, "name");
            Click("设此列为主键ToolStripMenuItem");
            // Once name is the key, a second 'ab' is rejected.
            Assert.Throws<System.Data.SQLite.SQLiteException>(() => db.Excute("insert into t(n, name) values(5, 'ab')"));
        }

        [Fact]
        public void BackUpThenRestoreGivesBackTheTableUnderTheFilesName()
        {
            // An identity column that is not the last one is made anew, last, and the values keep their columns.
            Click("toolAddID20Col");
            AddColumn("price", "小数");
            db.Excute("update t set price = n * 1.5");
            // A tab, a newline and a literal backslash-n check that those characters survive the
            // backup and the restore.
            db.Excute("insert into t(n, name) values(4, @s)", new[] { "@s" }, new object[] { "tab\there\nline\\n" });
            string file = Path.Combine(dir, "copy.dat");
            view.SaveTable(file);
            // The restored table takes the file's name without its extension.
            Assert.Contains("【copy】成功插入：4 行数据！", view.LoadTables(new[] { file }));

            DataTable copy = Rows("select n, name, price from [copy] order by n"), source = Rows("select n, name, price from t order by n");
            // ID20 was made before price but comes back as the last column.
            Assert.Equal(new[] { "n", "name", "price", "ID20" }, Columns("copy"));
            Assert.Equal(source.Rows.Cast<DataRow>().Select(r => r.ItemArray), copy.Rows.Cast<DataRow>().Select(r => r.ItemArray));
            Assert.Equal(typeof(long), copy.Columns["n"].DataType);
        }

        [Fact]
        public void ExecuteCommandRunsATxtByLineAndASqlWhole()
        {
            string txt = Path.Combine(dir, "lines.txt"), sql = Path.Combine(dir, "whole.sql");
            // The .txt file runs one statement per line and skips the blank one; the .sql file
            // runs whole, so a statement can span lines.
            File.WriteAllText(txt, "insert into t(n) values(10)\n\nupdate t set name = 'x' where n = 10\n");
            File.WriteAllText(sql, "insert into t(n)\nvalues(11);\nupdate t set name = 'y' where n = 11;\n");
            view.ExcuteSqlFile(txt);
            view.ExcuteSqlFile(sql);
            Assert.Equal("x", db.FirstValue("select name from t where n = 10"));
            Assert.Equal("y", db.FirstValue("select name from t where n = 11"));
        }

        [Fact]
        public void ReplaceToolReplacesInTheColumnAndWritesTheTable()
        {
            SelectCell(0, "name");
            Click("列值替换工具ToolStripMenuItem");
            StrReplace sr = Application.OpenForms.OfType<StrReplace>().Single();
            sr.txtFind.Text = "ab";
            sr.txtReplace.Text = "AB";
            sr.btnReplace.PerformClick();
            // Replacement works inside each value, so "cab" becomes "cAB", and the null stays
            // null.
            Assert.Equal(new object[] { "AB", "cAB", DBNull.Value }, Rows("select name from t order by n").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void CreateMinMaxColumnsFromTheLengthTable()
        {
            db.Excute("create table [bolt](d integer, ID integer primary key)");
            db.Excute("insert into [bolt](d) values(6), (8)");
            db.Excute("create table [bolt_length](d integer, length integer)");
            // Lengths per d are 10 to 30 for 6 and 20 to 40 for 8, with 30 listed under both;
            // index_3 links 'M-bolt' to bolt_length.
            db.Excute("insert into [bolt_length] values(6, 10), (6, 30), (8, 20), (8, 30), (8, 40)");
            db.Excute("create table [index_3](name text, LongTableName text)");
            db.Excute("insert into [index_3] values('M-bolt', 'bolt_length')");
            Click("toolbtnLoadTables");
            Choose("bolt");
            Click("toolCreateMinMax");

            // bolt gains min and max per d (6 gives 10 and 30, 8 gives 20 and 40), while
            // bolt_length loses d and keeps each length once.
            Assert.Equal(new object[] { 6L, 10, 30, 8L, 20, 40 },
                Rows("select d, min, max from bolt order by d").Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
            Assert.Equal(new[] { "length" }, Columns("bolt_length"));
            Assert.Equal(new object[] { 10L, 20L, 30L, 40L },
                Rows("select length from bolt_length order by length").Rows.Cast<DataRow>().Select(r => r[0]));
        }
    }
}
