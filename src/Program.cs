/*
 * Starts the Windows Forms message loop with frmMain as the main window, and shows any unhandled
 * exception from the UI thread through StringOperate.Alert.
 */
using System;
using System.Windows.Forms;

namespace GearDesign
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handler is attached before Application.Run, so it already covers exceptions
            // thrown while the window is being built.
            Application.ThreadException += (s, e) => Interop.Office.Core.StringOperate.Alert(e.Exception.Message);
            Application.Run(new Interop.Office.Core.frmMain());
        }
    }
}
