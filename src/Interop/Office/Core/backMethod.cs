/*
 * Backs a table up to a .dat text file and reads it back. The first line holds the column
 * names, the second their .NET types, and each further line one row. Fields are separated by
 * tabs; a backslash, tab, line break or carriage return in a value is escaped as \\, \t, \n or
 * \r, and a null is written as \N.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Interop.Office.Core
{
    /// <summary>
    /// The reader expects exactly the header lines and escaping the writer produces. It decodes
    /// UTF-8, so text saved through WriteTextFileCreate should use that encoding.
    /// </summary>
    class backMethod
    {
        /// <summary>
        /// No escaped value can equal this, because Escape doubles every backslash; stored text of
        /// backslash N is written as two backslashes and N.
        /// </summary>
        const string NullField = "\\N";

        /// <summary>
        /// 把表转为 .dat 文件的文本
        /// </summary>
        internal string ChangeTBToString(DataTable tb)
        {
            StringBuilder sb = new StringBuilder();
            List<string> names = new List<string>(), types = new List<string>();
            foreach (DataColumn col in tb.Columns)
            {
                names.Add(Escape(col.ColumnName));
                // FullName is stored so the reader can rebuild the column type with Type.GetType,
                // for example System.Int32.
                types.Add(col.DataType.FullName);
            }
            sb.Append(string.Join("\t", names)).Append('\n');
            sb.Append(string.Join("\t", types)).Append('\n');
            foreach (DataRow dr in tb.Rows)
            {
                List<string> fields = new List<string>();
                foreach (object value in dr.ItemArray)
                {
                    fields.Add(value == null || value == DBNull.Value ? NullField : Escape(ValueToString(value)));
                }
                sb.Append(string.Join("\t", fields)).Append('\n');
            }
            return sb.ToString();
        }

        internal void WriteTextFileCreate(string path, string text, Encoding encoding)
        {
            File.WriteAllText(path, text, encoding);
        }

        /// <summary>
        /// 读取 .dat 文件到表, 全部读完时 bComplete 为 true
        /// </summary>
        internal DataTable readDatFileToTB(string path, ref bool bComplete)
        {
            bComplete = false;
            DataTable tb = new DataTable();
            // Splitting on LF alone is enough, because CR and LF inside values are escaped. The
            // trailing LF of the written text leaves one empty last element.
            string[] lines = File.ReadAllText(path, Encoding.UTF8).Split('\n');
            if (lines.Length < 2)
                return tb;
            string[] names = lines[0].Split('\t'), types = lines[1].Split('\t');
            for (int k = 0; k < names.Length; k++)
            {
                // This runs outside the try, so an unknown type name throws to the caller instead
                // of ending the read quietly.
                tb.Columns.Add(Unescape(names[k]), Type.GetType(types[k], true));
            }
            try
            {
                for (int n = 2; n < lines.Length; n++)
                {
                    // Skips only that trailing empty element. Any other empty line is read as a
                    // row, and with more than one column it lacks fields and ends the read.
                    if (lines[n].Length == 0 && n == lines.Length - 1)
                        break;
                    string[] fields = lines[n].Split('\t');
                    object[] values = new object[tb.Columns.Count];
                    for (int k = 0; k < values.Length; k++)
                    {
                        values[k] = fields[k] == NullField ? (object)DBNull.Value
                            : SerializeInfo.ToType(tb.Columns[k].DataType, Unescape(fields[k]));
                    }
                    tb.Rows.Add(values);
                }
                // Set only after every row has parsed; on an error the rows before it are kept and
                // bComplete stays false.
                bComplete = true;
            }
            catch
            {
                //读到出错的行为止
            }
            return tb;
        }

        static string ValueToString(object value)
        {
            // Each format here is one that ToType can parse back: Base64 for bytes, round-trip o
            // for dates, R for floating values and the invariant culture for the rest.
            if (value is byte[]) return Convert.ToBase64String((byte[])value);
            if (value is DateTime) return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        static string Escape(string s)
        {
            // Backslashes are doubled first, so the backslashes added for tab, LF and CR are not
            // doubled again; a tab becomes backslash t.
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k < s.Length; k++)
            {
                // Any escaped character other than t, n or r stands for itself, which turns a
                // doubled backslash back into one. A lone backslash at the end is kept as it is.
                if (s[k] == '\\' && k + 1 < s.Length)
                {
                    char c = s[++k];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                    sb.Append(s[k]);
            }
            return sb.ToString();
        }
    }
}
