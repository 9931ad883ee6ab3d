using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Interop.Office.Core;
using Xunit;

namespace GearDesign.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Runs act on the first modal form that opens while the caller's modal loop runs; disposing the
        /// timer returned cancels it.
        /// </summary>
        internal static Timer WhenModal(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                if (f == null) return;
                timer.Stop();
                act(f);
            };
            timer.Start();
            return timer;
        }

        static frmMain External(int z1, int z2, double p1)
        {
            frmMain f = new frmMain();
            f.txtZ1.Text = z1.ToString();
            f.txtZ2.Text = z2.ToString();
            f.txtP1.Text = p1.ToString();
            f.Show();
            return f;
        }

        [Fact]
        public void CalculateListsTheResultsOfAnExternalPair()
        {
            // 按变位系数, m 2, z 20/40, x 0: Aw = m(z1 + z2)/2 = 60, da1 = m(z1 + 2) = 44;
            // gear 2 (d 80 in (50, 125], taken as √(50·125) = 79.06): Fp = 0.3 + 1.25·√79.06 + 7 = 18.41 μm, ×2 for
            // grade 7 = 36.8, rounded to 37 μm.
            using (frmMain f = External(20, 40, 1))
            {
                f.btnCal.PerformClick();
                string[] lines = f.txtResult.Lines;
                Assert.Contains("Aw = 60 mm", lines);
                Assert.Contains("da1 = 44 mm", lines);
                Assert.Contains("da2 = 84 mm", lines);
                Assert.Contains("sFp2 = 0.037 mm", lines);
                Assert.Contains("Pass = True", lines);
                // 1 kW at 1000 r/min is a light load; 200 kW on a 30 mm face breaks the teeth.
                f.txtP1.Text = "200";
                f.btnCal.PerformClick();
                Assert.Contains("Pass = False", f.txtResult.Lines);
            }
        }

        // K_Hβ = A + B(1 + 0.6(b/d1)²)(b/d1)² + C·b on a non-symmetric support (grade 7: 1.17, 0.18, 0.47; b 30, d1 40);
        // at a light load K_Hα = 1/Zε² ≥ 1.2 for hardened spur gears and εα/cos²βb ≥ 1.4 for helical ones;
        // the tooth-form factor's angle γe takes each gear's own shift.
        [Fact]
        public void StrengthFactorsOfAnExternalPair()
        {
            using (frmMain f = External(20, 40, 1))
            {
                f.cmbCons.SelectedIndex = 1;
                f.btnCal.PerformClick();
                Assert.Equal(1.17 + 0.18 * (1 + 0.6 * 0.5625) * 0.5625 + 0.47 * 0.03, f.tr.Khb, 9);
                f.cmbConsFace.SelectedIndex = 1;
                f.btnCal.PerformClick();
                Assert.Equal(3 / (4 - f.tr.Ea), f.tr.Kha, 9);
                f.txtB.Text = "15";
                f.cmbConsFace.SelectedIndex = 0;
                f.btnCal.PerformClick();
                Assert.Equal(f.tr.Ea / Math.Pow(Math.Cos(f.tr.G1.Bb), 2), f.tr.Kha, 9);
                f.txtB.Text = "0";
                f.txtX1.Text = "0.3";
                f.txtX2.Text = "0.2";
                f.btnCal.PerformClick();
                Assert.Equal(1.3966, f.tr.Yf1, 4);
                Assert.Equal(1.4233, f.tr.Yf2, 4);
            }
        }

        // An internal pair's contact stress takes Ft(u − 1)/(b·d1·u); the pinion's outer point of single-pair contact
        // lies below its tip, so its form factor stays under the one for a load at the tip; the ring's ball measure for
        // an odd count subtracts the ball from the ball-centre distance, as for an even count, and stays below d2 = 122.
        [Fact]
        public void InternalPairsStrengthAndBallMeasure()
        {
            using (frmMain f = External(20, 61, 1))
            {
                f.chkInner.Checked = true;
                f.btnCal.PerformClick();
                Transmission t = f.tr;
                double u = 61 / 20.0;
                double sigma = t.Ze * t.Zh * t.Zeps * t.Zbt * Math.Sqrt(t.KH * t.Ft * (u - 1) / (t.Bw * 40 * u));
                Assert.Equal(aDeFine.gMat1.Hlimt * t.Zr * t.Zx1 * t.Zw1 * t.Znt1 / sigma, t.Sh1, 6);
                Assert.InRange(t.Yf1, 1, t.Yfa1);
                Assert.Contains("MD2 = 116.7646 mm", f.txtResult.Lines);
            }
        }

        [Fact]
        public void NonNumberCalculatesNothing()
        {
            using (frmMain f = External(20, 40, 1))
            {
                f.txtM.Text = "2,5x";
                string shown = null;
                WhenModal(box => { shown = box.GetType().Name; box.Close(); });
                f.btnCal.PerformClick();
                Assert.NotNull(shown);
                Assert.Equal("", f.txtResult.Text);
                Assert.Equal(17, f.tr.Z1);
                Assert.Equal(63, f.tr.Aw);
            }
        }

        [Fact]
        public void ZrChoiceReachesTheTransmission()
        {
            using (frmMain f = External(20, 40, 1))
            {
                f.btnCal.PerformClick();
                double sh1 = f.tr.Sh1;
                WhenModal(zr =>
                {
                    Assert.IsType<frmZr>(zr);
                    ((RadioButton)zr.Controls["radioZr2"]).Checked = true;
                    ((Button)zr.Controls["btnOK"]).PerformClick();
                });
                f.btnZr.PerformClick();
                Assert.Equal(0.92, f.tr.Zr, 6);
                Assert.Equal(2, f.tr.ZrId);
                f.btnCal.PerformClick();
                Assert.Equal(0.92, f.tr.Sh1 / sh1, 6);
            }
        }

        [Fact]
        public void DataTableOpensTheViewerOnTheProgramsDatabase()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GearDesign.db");
            File.Delete(path);
            new Dbsqlite("Data Source=" + path).Excute("create table [齿轮材料](name text, Hlim int)");
            using (frmMain f = new frmMain())
            {
                f.Show();
                f.btnTable.PerformClick();
                DisplayTable dt = Assert.IsType<DisplayTable>(Assert.Single(f.OwnedForms));
                Assert.True(dt.Visible);
                dt.toolStripMD.Items["toolbtnLoadTables"].PerformClick();
                ToolStripComboBox tables = (ToolStripComboBox)dt.toolStripMD.Items["toolcmb1"];
                Assert.Equal(new object[] { "齿轮材料" }, tables.Items.Cast<object>().ToArray());
            }
            File.Delete(path);
        }
    }
}
