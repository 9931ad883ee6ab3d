/*
 * Collects small UI and text helpers: message boxes, conversion of a form's texts to Traditional
 * Chinese on a Big5 system, and reading text files whole or line by line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Interop.Office.Core
{
    /// <summary>
    /// 提示框、繁体转换和文本文件读取
    /// </summary>
    class StringOperate
    {
        internal static DialogResult Alert(string text)
        {
            return MessageBox.Show(text);
        }

        internal static DialogResult Alert(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// 系统为繁体(Big5, 代码页950)时把窗体上的简体文字转为繁体
        /// </summary>
        internal static void Big5Convert(Form form)
        {
            // Runs only when the ANSI code page is 950; on any other system, or with no form, the
            // texts stay as they are.
            if (form == null || CultureInfo.CurrentCulture.TextInfo.ANSICodePage != 950)
                return;
            // A failure part way through leaves the texts converted so far changed and the rest
            // unchanged.
            try
            {
                form.Text = ToTraditional(form.Text);
                ConvertControls(form.Controls);
            }
            catch
            {
                //框架无法转换时保持原样
            }
        }

        static void ConvertControls(Control.ControlCollection controls)
        {
            // Recurses into child controls, so text inside panels and group boxes is converted as
            // well.
            foreach (Control c in controls)
            {
                c.Text = ToTraditional(c.Text);
                ConvertControls(c.Controls);
            }
        }

        static string ToTraditional(string text)
        {
            return Strings.StrConv(text, VbStrConv.TraditionalChinese, 0x0804);
        }

        /// <summary>
        /// 按行读取文本文件(encoding 为 null 时用 UTF-8), bTrim 去掉每行首尾空白
        /// </summary>
        internal List<string> ReadTextFile(string path, Encoding encoding, bool bTrim)
        {
            List<string> lines = new List<string>();
            // ReadAllLines splits on CR, LF and CRLF, so no line carries a break; with bTrim set,
            // " a " becomes "a".
            foreach (string line in File.ReadAllLines(path, encoding ?? Encoding.UTF8))
            {
                lines.Add(bTrim ? line.Trim() : line);
            }
            return lines;
        }

        /// <summary>
        /// 读取整个文本文件(encoding 为 null 时用 UTF-8)
        /// </summary>
        internal string ReadTextFile(string path, Encoding encoding)
        {
            return File.ReadAllText(path, encoding ?? Encoding.UTF8);
        }
    }
}
