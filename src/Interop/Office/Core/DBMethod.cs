/*
 * Declares the database calls the table viewer needs: scalar queries, table reads, statements with
 * optional name and value arrays, listing table names and building a table from a DataTable.
 */
using System.Collections;
using System.Data;

namespace Interop.Office.Core
{
    /// <summary>
    /// 数据表查看器使用的数据库操作
    /// </summary>
    interface DBMethod
    {
        object FirstValue(string SqlString);
        object FirstValue(string SqlString, string[] arrParamName, object[] arrParamValue);
        DataTable DBTable(string SqlString);
        int Excute(string SqlString);
        int Excute(string SqlString, string[] arrParamName, object[] arrParamValue);
        ArrayList GetAllTableNames();
        int CreateTable(DataTable dt, string tbName);
    }
}
