/*
 * The main window. It holds one Transmission: 计算 sets the inputs through its properties, runs
 * CalT, CalLoad and CalStrength and lists the results; Zr... chooses the Zr factor through frmZr;
 * 数据表 opens DisplayTable on the program's SQLite database GearDesign.db.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    internal class frmMain : Form
    {
        /// <summary>
        /// The window keeps one Transmission for its whole life. Zr and ZrId are written only by
        /// btnZr_Click, so a Zr choice persists across later calculations.
        /// </summary>
        internal Transmission tr = new Transmission();
        /// <summary>
        /// Filled by AddText while InitializeComponent runs, so it holds every numeric input box
        /// but not txtResult; btnCal_Click checks all of them before it writes anything.
        /// </summary>
        List<TextBox> numberBoxes = new List<TextBox>();

        //窗体的构造函数
        internal frmMain()
        {
            // Must run first, because every control assigned below is created here.
            InitializeComponent();

            // Combo indexes start at 0 but the Transmission codes start at 1, hence the −1 here
            // and the +1 in btnCal_Click. For example, CalType 3 selects index 2, "3 按变位系数". An
            // index past the last item throws ArgumentOutOfRangeException.
            cmbCalType.SelectedIndex = tr.CalType - 1;
            // The box is labelled 内啮合, so it shows the inverse of tr.Type: Type false checks it.
            chkInner.Checked = !tr.Type;
            txtI.Text = tr.i.ToString();
            txtAw.Text = tr.Aw.ToString();
            txtM.Text = tr.M.ToString();
            txtZ1.Text = tr.Z1.ToString();
            txtZ2.Text = tr.Z2.ToString();
            txtA.Text = tr.A.ToString();
            txtB.Text = tr.B.ToString();
            txtX1.Text = tr.X1.ToString();
            txtX2.Text = tr.X2.ToString();
            cmbxType.SelectedIndex = tr.xType - 1;
            txtB1.Text = tr.B1.ToString();
            txtB2.Text = tr.B2.ToString();
            cmbLoadType.SelectedIndex = tr.LoadType - 1;
            txtP1.Text = tr.P1.ToString();
            txtN1.Text = tr.N1.ToString();
            txtMk1.Text = tr.Mk1.ToString();
            txtT1.Text = tr.T1.ToString();
            txtT2.Text = tr.T2.ToString();
            txtT3.Text = tr.T3.ToString();
            cmbCons.SelectedIndex = tr.Cons - 1;
            cmbConsFace.SelectedIndex = tr.ConsFace - 1;
            chkConsMade.Checked = tr.ConsMade;
            // The material limits live in the static aDeFine.gMat1 and gMat2, not in tr, so every
            // reader of those statics sees what this form writes.
            txtHlim1.Text = aDeFine.gMat1.Hlimt.ToString();
            txtFlim1.Text = aDeFine.gMat1.Flimt.ToString();
            txtHlim2.Text = aDeFine.gMat2.Hlimt.ToString();
            txtFlim2.Text = aDeFine.gMat2.Flimt.ToString();
        }

        /// <summary>
        /// Uses double.Parse with the current culture, as the TryParse check in btnCal_Click does.
        /// That check runs first, so Val does not throw on the boxes it has already accepted.
        /// </summary>
        double Val(TextBox t)
        {
            return double.Parse(t.Text);
        }

        //计算
        void btnCal_Click(object sender, EventArgs e)
        {
            double d;
            // Every box is checked before any assignment, so one bad entry leaves tr and the
            // materials exactly as they were. Tag holds the label text, so the alert names the
            // field.
            foreach (TextBox t in numberBoxes)
            {
                if (!double.TryParse(t.Text, out d))
                {
                    StringOperate.Alert(t.Tag + " 不是数字!");
                    return;
                }
            }
            tr.CalType = (byte)(cmbCalType.SelectedIndex + 1);
            tr.Type = !chkInner.Checked;
            tr.i = Val(txtI);
            tr.Aw = Val(txtAw);
            tr.M = Val(txtM);
            tr.Z1 = Val(txtZ1);
            tr.Z2 = Val(txtZ2);
            tr.A = Val(txtA);
            tr.B = Val(txtB);
            tr.X1 = Val(txtX1);
            tr.X2 = Val(txtX2);
            tr.xType = (byte)(cmbxType.SelectedIndex + 1);
            tr.B1 = Val(txtB1);
            tr.B2 = Val(txtB2);
            tr.LoadType = (byte)(cmbLoadType.SelectedIndex + 1);
            tr.P1 = Val(txtP1);
            tr.N1 = Val(txtN1);
            tr.Mk1 = Val(txtMk1);
            // The cast to short drops any fraction, so "7.9" becomes grade 7.
            tr.T1 = (short)Val(txtT1);
            tr.T2 = (short)Val(txtT2);
            tr.T3 = (short)Val(txtT3);
            tr.Cons = (short)(cmbCons.SelectedIndex + 1);
            tr.ConsFace = (short)(cmbConsFace.SelectedIndex + 1);
            tr.ConsMade = chkConsMade.Checked;
            aDeFine.gMat1.Hlimt = Val(txtHlim1);
            aDeFine.gMat1.Flimt = Val(txtFlim1);
            aDeFine.gMat2.Hlimt = Val(txtHlim2);
            aDeFine.gMat2.Flimt = Val(txtFlim2);

            // Only calculation type 3 runs CalX(true) first; the other types go straight to the
            // fixed CalT, CalLoad, CalStrength sequence.
            if (tr.CalType == 3)
                tr.CalX(true);
            tr.CalT();
            tr.CalLoad();
            tr.CalStrength();
            txtResult.Text = Results();
        }

        //结果列表
        string Results()
        {
            StringBuilder sb = new StringBuilder();
            // Doubles are rounded to 4 decimals and anything else is printed by ToString; the unit
            // follows after a space only when it is non-empty. For example, ("Aw", 60.0, "mm")
            // gives "Aw = 60 mm" and ("Pass", true, "") gives "Pass = True".
            Action<string, object, string> line = (name, value, unit) =>
                sb.AppendLine(name + " = " + (value is double ? Math.Round((double)value, 4) : value) + (unit.Length > 0 ? " " + unit : ""));
            line("M", tr.M, "mm");
            line("Z1", tr.Z1, "");
            line("Z2", tr.Z2, "");
            line("ia", tr.ia, "");
            line("X", tr.X, "");
            line("X1", tr.X1, "");
            line("X2", tr.X2, "");
            line("Aw", tr.Aw, "mm");
            // Pairing each gear with its working diameter lets one loop print both gears, with the
            // suffix 1 or 2.
            gear[] gears = { tr.G1, tr.G2 };
            double[] dw = { tr.Dw1, tr.Dw2 };
            for (int n = 0; n < 2; n++)
            {
                gear g = gears[n];
                string s = (n + 1).ToString();
                // These gear diameters are multiplied by 1000 to print in mm, so the gear holds
                // them in metres, while dw is printed as it is stored.
                line("d" + s, g.Dn * 1000, "mm");
                line("da" + s, g.Da * 1000, "mm");
                line("df" + s, g.Df * 1000, "mm");
                line("db" + s, g.Db * 1000, "mm");
                line("dw" + s, dw[n], "mm");
            }
            line("Ea", tr.Ea, "");
            line("Eb", tr.Eb, "");
            line("Mk1", tr.Mk1, "N·m");
            line("P1", tr.P1, "kW");
            line("N1", tr.N1, "r/min");
            // The (double) casts make these values boxed doubles, so line rounds them whatever
            // type they are declared with.
            line("P2", (double)tr.P2, "kW");
            line("N2", tr.N2, "r/min");
            line("Mk2", tr.Mk2, "N·m");
            line("Ft", (double)tr.Ft, "N");
            line("Fr", (double)tr.Fr, "N");
            line("Fx", tr.Fx, "N");
            line("Fn", (double)tr.Fn, "N");
            line("v", (double)tr.v, "m/s");
            line("Kv", tr.Kv, "");
            line("KH", tr.KH, "");
            line("KF", tr.KF, "");
            line("Sh1", tr.Sh1, "");
            line("Sh2", tr.Sh2, "");
            line("Sf1", tr.Sf1, "");
            line("Sf2", tr.Sf2, "");
            line("Pass", tr.Pass, "");
            // A second pass lists gear 1's tolerance and measuring values, then gear 2's, after
            // all the pair-wide results.
            for (int n = 0; n < 2; n++)
            {
                gear g = gears[n];
                string s = (n + 1).ToString();
                line("sFpt" + s, g.sFpt, "mm");
                line("sFpk" + s, g.sFpk, "mm");
                line("sFp" + s, g.sFp, "mm");
                line("sFa" + s, g.sFa, "mm");
                line("sFb" + s, g.sFb, "mm");
                line("sfiw" + s, g.sfiw, "mm");
                line("sffa" + s, g.sffa, "mm");
                line("sfha" + s, g.sfha, "mm");
                line("sffb" + s, g.sffb, "mm");
                line("sfHb" + s, g.sfHb, "mm");
                line("sFr" + s, g.sFr, "mm");
                line("sfiww" + s, g.sfiww, "mm");
                line("sFwwi" + s, g.sFwwi, "mm");
                line("sfx" + s, g.sfx, "mm");
                line("sfy" + s, g.sfy, "mm");
                line("k" + s, g.k, "");
                line("W" + s, g.W, "mm");
                line("Dm" + s, g.Dm, "mm");
                line("MD" + s, g.MD, "mm");
            }
            return sb.ToString();
        }

        //Zr 系数
        void btnZr_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current ZrId. Only OK writes back Zr and ZrId; cancelling
            // leaves both unchanged. Nothing is recalculated here, so the new Zr shows at the next
            // 计算.
            using (frmZr f = new frmZr(tr.ZrId))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    tr.Zr = f.Zr;
                    tr.ZrId = f.ZrId;
                }
            }
        }

        //数据表
        void btnTable_Click(object sender, EventArgs e)
        {
            // The path is built from the application's base directory, not the working directory,
            // so the database is found next to the program whatever folder it is started from.
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GearDesign.db");
            DisplayTable dt = new DisplayTable("", new Dbsqlite("Data Source=" + path));
            // The viewer is shown modeless with this form as owner, and every click opens another
            // one.
            dt.Show(this);
        }

        #region 自动生成的代码

        internal System.Windows.Forms.ComboBox cmbCalType, cmbxType, cmbLoadType, cmbCons, cmbConsFace;
        internal System.Windows.Forms.CheckBox chkInner, chkConsMade;
        internal System.Windows.Forms.TextBox txtI, txtAw, txtM, txtZ1, txtZ2, txtA, txtB, txtX1, txtX2, txtB1, txtB2,
            txtP1, txtN1, txtMk1, txtT1, txtT2, txtT3, txtHlim1, txtFlim1, txtHlim2, txtFlim2, txtResult;
        internal System.Windows.Forms.Button btnCal, btnZr, btnTable;
        /// <summary>
        /// Counts the rows Place has handed out so far.
        /// </summary>
        int m_row;

        //下一行的位置
        System.Drawing.Point Place(string text)
        {
            // Rows are 27 px apart, starting at y 12, with 15 per column at x 12 and the rest at x
            // 250. For example, m_row 16 gives x 250 and y 39. The 28 rows made in
            // InitializeComponent fill 15 rows and then 13.
            int x = m_row < 15 ? 12 : 250, y = 12 + (m_row % 15) * 27;
            m_row++;
            // With no text no label is made, and the control takes the label's spot; AddCheck uses
            // this because a check box carries its own caption.
            if (text.Length == 0)
                return new System.Drawing.Point(x, y);
            System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
            lbl.Location = new System.Drawing.Point(x, y + 3);
            lbl.Size = new System.Drawing.Size(110, 20);
            lbl.Text = text;
            this.Controls.Add(lbl);
            // The control sits 112 px right of the label, which is 110 px wide.
            return new System.Drawing.Point(x + 112, y);
        }

        System.Windows.Forms.TextBox AddText(string text)
        {
            System.Windows.Forms.TextBox t = new System.Windows.Forms.TextBox();
            t.Location = Place(text);
            t.Size = new System.Drawing.Size(100, 21);
            // Tag keeps the label text for btnCal_Click's alert. Because of the next lines, any
            // field added through AddText is validated as a number automatically.
            t.Tag = text;
            this.Controls.Add(t);
            numberBoxes.Add(t);
            return t;
        }

        System.Windows.Forms.ComboBox AddCombo(string text, params string[] items)
        {
            System.Windows.Forms.ComboBox c = new System.Windows.Forms.ComboBox();
            c.Location = Place(text);
            c.Size = new System.Drawing.Size(100, 21);
            // DropDownList allows only the listed items, so SelectedIndex always maps to a code.
            c.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            c.DropDownWidth = 180;
            c.Items.AddRange(items);
            this.Controls.Add(c);
            return c;
        }

        System.Windows.Forms.CheckBox AddCheck(string text)
        {
            System.Windows.Forms.CheckBox c = new System.Windows.Forms.CheckBox();
            c.Location = Place("");
            c.Size = new System.Drawing.Size(210, 21);
            c.Text = text;
            this.Controls.Add(c);
            return c;
        }

        System.Windows.Forms.Button AddButton(string text, int x, System.EventHandler click)
        {
            System.Windows.Forms.Button b = new System.Windows.Forms.Button();
            // The buttons share one row at y 425, below the last input row at y 390.
            b.Location = new System.Drawing.Point(x, 425);
            b.Size = new System.Drawing.Size(80, 25);
            b.Text = text;
            b.Click += click;
            this.Controls.Add(b);
            return b;
        }

        //绘制  窗体的设计器部分  初始化
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.cmbCalType = AddCombo("计算方式", "1 按中心距", "2 按模数", "3 按变位系数");
            this.chkInner = AddCheck("内啮合");
            this.txtI = AddText("传动比 i");
            this.txtAw = AddText("中心距 Aw (mm)");
            this.txtM = AddText("模数 M (mm)");
            this.txtZ1 = AddText("小齿轮齿数 Z1");
            this.txtZ2 = AddText("大齿轮齿数 Z2");
            this.txtA = AddText("压力角 A (°)");
            this.txtB = AddText("螺旋角 B (°)");
            this.txtX1 = AddText("变位系数 X1");
            this.txtX2 = AddText("变位系数 X2");
            this.cmbxType = AddCombo("变位分配", "1 已知X1", "2 X1=X/(i+1)", "3 X2=X/(i+1)", "4 X1=0.02(30-Z1)+X/2", "5 X1=0.02(30-Z1)+X/2");
            this.txtB1 = AddText("齿宽 B1 (mm)");
            this.txtB2 = AddText("齿宽 B2 (mm)");
            this.cmbLoadType = AddCombo("载荷", "1 已知功率", "2 已知转矩", "3 功率和转矩");
            this.txtP1 = AddText("功率 P1 (kW)");
            this.txtN1 = AddText("转速 N1 (r/min)");
            this.txtMk1 = AddText("转矩 Mk1 (N·m)");
            this.txtT1 = AddText("精度等级 T1");
            this.txtT2 = AddText("精度等级 T2");
            this.txtT3 = AddText("精度等级 T3");
            this.cmbCons = AddCombo("支承方式", "1 对称支承", "2 非对称支承", "3 悬臂支承");
            this.cmbConsFace = AddCombo("齿面", "1 软齿面", "2 硬齿面");
            this.chkConsMade = AddCheck("装配时检验调整");
            this.txtHlim1 = AddText("σHlim1 (N/mm²)");
            this.txtFlim1 = AddText("σFlim1 (N/mm²)");
            this.txtHlim2 = AddText("σHlim2 (N/mm²)");
            this.txtFlim2 = AddText("σFlim2 (N/mm²)");
            this.btnCal = AddButton("计算", 12, this.btnCal_Click);
            this.btnZr = AddButton("Zr...", 100, this.btnZr_Click);
            this.btnTable = AddButton("数据表", 188, this.btnTable_Click);
            // txtResult
            this.txtResult = new System.Windows.Forms.TextBox();
            this.txtResult.Location = new System.Drawing.Point(480, 12);
            this.txtResult.Size = new System.Drawing.Size(300, 438);
            this.txtResult.Multiline = true;
            this.txtResult.ReadOnly = true;
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Controls.Add(this.txtResult);
            // frmMain
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 462);
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "圆柱齿轮传动设计";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
