/*
 * Shows a dialog with four radio buttons, one for each case of the Zr factor, and exposes the
 * chosen factor and its case number in the Zr and ZrId fields. The caller passes the current case
 * number to the constructor. Load checks the matching button, which fires the shared
 * CheckedChanged handler and fills Zr and ZrId before the user does anything. OK and Cancel close
 * the dialog through their DialogResult, and the caller reads the fields afterwards.
 */
using System;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    internal class frmZr : Form
    {
        /// <summary>
        /// The case number from the caller, used only by Load. Zr and ZrId stay 0 until a button
        /// becomes checked.
        /// </summary>
        double m_dZrId;
        internal double Zr;
        internal double ZrId;

        //窗体的构造函数
        internal frmZr(double ZrId)
        {
            InitializeComponent();

            m_dZrId = ZrId;
        }

        //加载
        void frmZr_Load(object sender, EventArgs e)
        {
            // Convert.ToInt16 rounds, so 2.4 selects case 2. A value outside 1 to 4 leaves every
            // button unchecked and both fields at 0.
            switch (Convert.ToInt16(m_dZrId))
            {
                case 1:
                    this.radioZr1.Checked = true;
                    break;
                case 2:
                    this.radioZr2.Checked = true;
                    break;
                case 3:
                    this.radioZr3.Checked = true;
                    break;
                case 4:
                    this.radioZr4.Checked = true;
                    break;
            }
          
           
           StringOperate.Big5Convert(this) ;
        }

       
    
        //当单选框状态发生变化时
        void radioZr1_CheckedChanged(object sender, EventArgs e)
        {
            // All four buttons share this handler, and each switch fires it twice, once for the
            // button losing its check. The early return skips that call.
            RadioButton sz = (RadioButton)sender;
            if (!sz.Checked) return;


            //赋值

            try
            {
                if (radioZr1.Checked == true)
                {
                    Zr = 0.85;
                    ZrId = 1;
                }
                else if (radioZr2.Checked == true)
                {
                    Zr = 0.92;
                    ZrId = 2;
                }
                else if (radioZr3.Checked == true)
                {
                    Zr = 1;
                    ZrId = 3;
                }
                else
                {
                    // Reached only for radioZr4, because the other three buttons are tested first.
                    Zr = 1;
                    ZrId = 4;

                }

            }
            catch
            {
            }
        }










        #region 自动生成的代码

        //窗体需要的变量
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton radioZr4;
        private System.Windows.Forms.RadioButton radioZr3;
        private System.Windows.Forms.RadioButton radioZr2;
        private System.Windows.Forms.RadioButton radioZr1;

        //接受资源委托
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }


        //绘制  窗体的设计器部分  初始化
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.radioZr4 = new System.Windows.Forms.RadioButton();
            this.radioZr3 = new System.Windows.Forms.RadioButton();
            this.radioZr2 = new System.Windows.Forms.RadioButton();
            this.radioZr1 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // btnCancel    	
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(381, 53);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 22);
            this.btnCancel.TabIndex = 78;
            this.btnCancel.Text = "取消(&C)";
            // btnOK  
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(381, 18);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(64, 23);
            this.btnOK.TabIndex = 77;
            this.btnOK.Text = "确定(&O)";
            // radioZr4  
            
            this.radioZr4.Location = new System.Drawing.Point(27, 130);
            this.radioZr4.Name = "radioZr4";
            this.radioZr4.Size = new System.Drawing.Size(88, 28);
            this.radioZr4.TabIndex = 76;
            this.radioZr4.Text = "静强度";
            this.radioZr4.CheckedChanged += new System.EventHandler(this.radioZr1_CheckedChanged);
            // radioZr3    	
            this.radioZr3.Location = new System.Drawing.Point(27, 91);
            this.radioZr3.Name = "radioZr3";
            this.radioZr3.Size = new System.Drawing.Size(337, 28);
            this.radioZr3.TabIndex = 75;
            this.radioZr3.Text = "持久强度，齿面粗糙度小于4μm，磨削或剃的齿轮副，取 1";
            this.radioZr3.CheckedChanged += new System.EventHandler(this.radioZr1_CheckedChanged);
            // radioZr2    	
            this.radioZr2.Location = new System.Drawing.Point(27, 52);
            this.radioZr2.Name = "radioZr2";
            this.radioZr2.Size = new System.Drawing.Size(321, 28);
            this.radioZr2.TabIndex = 74;
            this.radioZr2.Text = "研、磨或剃齿的齿轮副齿面粗糙度大于4μm时，取0.92";
            this.radioZr2.CheckedChanged += new System.EventHandler(this.radioZr1_CheckedChanged);
            // radioZr1    	
            this.radioZr1.Location = new System.Drawing.Point(27, 13);
            this.radioZr1.Name = "radioZr1";
            this.radioZr1.Size = new System.Drawing.Size(266, 28);
            this.radioZr1.TabIndex = 73;
            this.radioZr1.Text = "持久强度，齿面粗糙度大于4μm时，取0.85";
            this.radioZr1.CheckedChanged += new System.EventHandler(this.radioZr1_CheckedChanged);
            // frmZr   	
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 175);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.radioZr4);
            this.Controls.Add(this.radioZr3);
            this.Controls.Add(this.radioZr2);
            this.Controls.Add(this.radioZr1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmZr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "1";
            this.Text = "Zl,Zv,Zr的乘积";
            this.Load += new System.EventHandler(this.frmZr_Load);
            this.ResumeLayout(false);

        }

        #endregion



    }
}
