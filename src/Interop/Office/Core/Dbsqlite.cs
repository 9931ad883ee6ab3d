/*
 * Wraps one shared SQLite connection for queries, statements, table copying and blob storage. Most
 * methods open the connection when it is not open and close it again when they finish. DBReader
 * instead leaves it open for the reader it returns. Parameter arrays are paired by index, with
 * name i taking value i. Statements sent through the single-statement Excute first pass checkSql,
 * which rewrites identity and primary-key statements into forms SQLite accepts. WriteFile can put
 * a ten-byte marker in front of stored data, and every read helper strips it through
 * ReduceByteArr.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SQLite;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Interop.Office.Core
{
    /// <summary>
	/// 数据库操作
	/// </summary> 
	public class Dbsqlite : DBMethod
	{			
		/// <summary>
		/// The one connection every method uses; a new object replaces it whenever ConnectionString
		/// is set.
		/// </summary>
		SQLiteConnection cn;//连接对象
		/// <summary>
		/// 连接字符串
		/// </summary>
		internal string ConnectionString
		{
			set
			{				
				// Each assignment builds a new connection object, so later calls use the new
				// database; the constructor and Connstr both come through here.
				cn = new SQLiteConnection(value);
			}
			get
			{
				return cn.ConnectionString;
			}
		}

		//-----------------------------数据定义

		int _timeout = 30;	//命令执行超时时间(30秒)
		
		//-----------------------------初始化
		
		//构造函数(MyConnectionString:数据库连接字符串)
		public Dbsqlite(string myConnectionString)
		{				
			ConnectionString = myConnectionString;
		}

		/// <summary>
		/// Public alias of the internal ConnectionString, so code outside the assembly can read or
		/// switch the database.
		/// </summary>
		public string Connstr
		{
			set
			{
				ConnectionString = value;
			}
			get
			{
				return ConnectionString;
			}
		}

		//命令执行超时时间
		internal int TimeOut
		{
			set
			{
				_timeout = value;
			}
			get
			{
				return _timeout;
			}
		}
		//-------------------------------数据库查询操作方法

		//返回查询结果的第一行第一列
		public object FirstValue(string SqlString)
		{
			return FirstValue(SqlString, null, null);
		}
		/// <summary>
		/// Returns the first column of the first row, or null from ExecuteScalar when there is no
		/// row. arrParamValue must hold at least as many entries as arrParamName, because value i
		/// is bound to name i.
		/// </summary>
		public object FirstValue(string SqlString, string[] arrParamName, object[] arrParamValue)
		{
			SQLiteCommand cm = new SQLiteCommand(SqlString, cn);//创建一个 SQLiteCommand 类型的对象
			if (arrParamName != null)
			{
				for (int i = 0; i < arrParamName.Length; i++)
				{
					cm.Parameters.Add(new SQLiteParameter(arrParamName[i], arrParamValue[i]));
				}
			}			
			// Opens only when needed, but the finally block closes the connection even if it was
			// already open before this call.
			if (cn.State != ConnectionState.Open)
				cn.Open();
			try
			{
				return cm.ExecuteScalar();//執行査詢
			}
			finally
			{
				if (cn.State != ConnectionState.Closed)
					cn.Close();
				cm.Dispose();
			}
		}
        /// <summary>
        /// 返回查询结果的DataTable表格
        /// </summary>
        /// <param name="SqlString"></param>
        /// <returns></returns>
		public DataTable DBTable(string SqlString)
		{
			return DBTable(SqlString, null, null);
		}

		/// <summary>
		/// Fill opens a closed connection for the query by itself. The explicit Close afterwards
		/// also ends a connection that a caller had opened, such as the one GetAllTableNames opens.
		/// </summary>
		public DataTable DBTable(string SqlString, string[] arrParamName, object[] arrParamValue)
		{
			SQLiteDataAdapter da = new SQLiteDataAdapter(SqlString, cn);
			if (arrParamName != null)
			{
				for (int i = 0; i < arrParamName.Length; i++)
				{
					da.SelectCommand.Parameters.Add(new SQLiteParameter(arrParamName[i], arrParamValue[i]));
				}
			}					
			DataTable myTable = new DataTable();
			da.Fill(myTable);
			da.Dispose();
			 if(cn.State!=ConnectionState.Closed)
                cn.Close();
			return myTable;
		}

        /// <summary>
        /// The connection stays open for the returned reader. The caller has to finish reading
        /// before calling any other method here, because those methods close the shared connection.
        /// </summary>
        public SQLiteDataReader DBReader(string SqlString)
        {
            SQLiteCommand cm = new SQLiteCommand(SqlString, cn);
            if (cn.State != ConnectionState.Open)
                cn.Open();
            return cm.ExecuteReader();
        }
        /// <summary>
		/// 返回指定SQL语句所获得的 DataSet
		/// </summary>
		/// <param name="SqlString"></param>
		/// <returns>DataSet</returns>
		public DataSet DBDataSet(string SqlString)
		{
			// Fill puts the result in a table named Table inside a set also named Table; this
			// method does not close the connection itself.
			SQLiteDataAdapter SqlDA = new SQLiteDataAdapter(SqlString,cn);
            DataSet NewSet=new DataSet("Table");
			SqlDA.Fill(NewSet);
            SqlDA.Dispose();	//清理资源
			return NewSet;
		}
		//-------------------------------对数据进行增、删、改的操作-----------
        //执行Insert、update、delete语句
		public int Excute(string SqlString)
		{
			return Excute(SqlString, null, null);
		}
		/// <summary>
		/// Passes the text through checkSql before running it and returns the affected row count
		/// from ExecuteNonQuery. CreateTable counts a row as inserted only when this returns 1.
		/// </summary>
		public int Excute(string SqlString, string[] arrParamName, object[] arrParamValue)
		{
			SQLiteCommand cm = new SQLiteCommand(checkSql(SqlString), cn);
			if (arrParamName != null)
			{
				for (int i = 0; i < arrParamName.Length; i++)
				{
					cm.Parameters.Add(new SQLiteParameter(arrParamName[i], arrParamValue[i]));
				}
			}
            if (cn.State != ConnectionState.Open)
                cn.Open();
			// Every statement from this overload gets a fixed timeout of 500 seconds.
			cm.CommandTimeout = 500;
            try
            {
                return cm.ExecuteNonQuery();
            }
            finally
            {
                if (cn.State != ConnectionState.Closed)
                    cn.Close();
                cm.Dispose();
            }
		}

        /// <summary>
        /// 执行一组SQL语句
        /// </summary>
        /// <param name="SqlArr">SQL语句数组</param>
        /// <returns>空字符串:执行成功<br/>
        ///   非空:错误信息</returns>
        public String Excute(String[] SqlArr)
        {
            // An empty string means every statement ran; otherwise it holds the message of the
            // first failure. The loop stops at that failure, and earlier statements stay applied
            // because no transaction wraps them. These statements do not pass through checkSql.
            String info = "";
            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();
                foreach (string sql in SqlArr)
                {
                    IDbCommand cm = new SQLiteCommand(sql, cn);
                    cm.CommandTimeout = 100;
                    cm.ExecuteNonQuery();
                }          
            }
            catch(Exception e)
            {
                info = e.Message;
            }
            finally
            {
                if (cn.State != ConnectionState.Closed)
                    cn.Close();
            }
            return info;
        }
        //-------------------------------得到所有表名-----------
        /// <summary>
        /// 得到所有表名
        /// </summary>
        public ArrayList GetAllTableNames()
        {
            // Lists user tables from sqlite_master in name order. On failure it shows the message
            // in a box and returns an empty list.
            ArrayList res = new ArrayList();
            try
            {
                // DBTable closes the connection itself, so the Close in finally runs on a
                // connection that is already closed.
                this.cn.Open();
                DataTable dt = DBTable("SELECT name FROM sqlite_master WHERE type = 'table' order by name");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    res.Add(dt.Rows[i]["name"].ToString());
                }
            }
            catch (Exception e)
            {
                StringOperate.Alert(e.Message);
            }
            finally
            {
                this.cn.Close();
            }
            return res;
        }   
        //-------------------------------数据库操作-----------
        /// <summary>
        /// 用DataTable生成表 有datatable的字段创建表
        /// </summary>
        /// <returns>添加记录的条数</returns>
        public int CreateTable(DataTable dt, string tbName)
        {
            // Drops and rebuilds the table from the DataTable's columns, then inserts the rows one
            // at a time and returns how many inserts reported one affected row. Columns named
            // id20, in any case, are skipped, and an ID20 autoincrement key is appended instead.
            string onames = "";
            string fnames = "";
            ArrayList paramName = new ArrayList();    //标记                      
            SerializeInfo converter = new SerializeInfo();
            // Doubling ] keeps a name such as a]b inside one bracketed identifier, [a]]b]; a null
            // name becomes an empty one.
            string tb = (tbName ?? "").Replace("]", "]]");
            //先删除
            try{this.Excute("drop table [" + tb + "]");}catch { }
            string sql = "Create Table [" + tb + "](";
            foreach (DataColumn fd in dt.Columns)
            {
                // Dots become underscores in both the column name and the @ parameter name; for
                // example, Unit.Price gives [Unit_Price] and @Unit_Price.
                string fieldName = fd.ColumnName.Replace('.', '_');
                if (fieldName.ToLower() == "id20") continue;
                // Maps the .NET type to a SQL type name, for example Int32 to int and String to
                // text.
                string ch = converter.ChangeType(fd.DataType).ToString();
                string isNull = fd.AllowDBNull ? "NULL" : "not null";
                sql = sql + "[" + fieldName.Replace("]", "]]") + "] " + ch + " " + isNull + ",";
                onames = onames + "@" + fieldName + ",";
                fnames = fnames + "[" + fieldName.Replace("]", "]]") + "],";
                paramName.Add("@" + fieldName);
            }
            // Example: a nullable string column Name plus an id20 column give Create Table
            // [T]([Name] text NULL, [ID20] integer primary key autoincrement ).
            sql += " [ID20] integer primary key autoincrement )";
            Excute(sql);            
            //插入数据条数
            int rows = 0;
            onames = onames.TrimEnd(',');
            fnames = fnames.TrimEnd(',');
            // The insert names only the copied columns, so SQLite fills in ID20 itself.
            string sql1 = "insert into [" + tb + "](" + fnames + ") values (" + onames + ")";
            foreach (DataRow dr in dt.Rows)
            {
                object[] objs = new object[paramName.Count];
                int k = 0;
                // Skips the same id20 columns as the loop above, so value k lines up with
                // parameter k.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName.ToLower() == "id20") continue;
                    objs[k++] = dr[i];
                }
                if(Excute(sql1, converter.ArrayListToArr(paramName), objs)==1)
                    rows++;
            }
            return rows;
        }
        
        /// <summary>
        /// 把 SQLite 不支持的标识列和主键语句转为 SQLite 能执行的语句:
        /// 标识列为按 rowid 编号的整数列(新行由触发器编号), 主键为列上的唯一索引
        /// </summary>
        public string checkSql(string sql)
        {
            // This plain Replace is case-sensitive, while the regular expressions below ignore
            // case.
            sql=sql.Replace("int identity(1,1)","autoincrement(1)");
            // Each pattern is anchored with ^ and $, so it rewrites only text that is exactly one
            // alter table on a bracketed table name; any other text passes through unchanged.
            const string table = @"^\s*alter\s+table\s+\[(?<t>[^\]]+)\]\s+";
            RegexOptions opt = RegexOptions.IgnoreCase;
            // Example: alter table [T] add [C] int identity(1,1) becomes an added integer column
            // C, filled from rowid for existing rows. It also creates a trigger T_C_autoincrement
            // that gives each new row its rowid when C is left null.
            sql = Regex.Replace(sql, table + @"add\s+\[(?<c>[^\]]+)\]\s*autoincrement\(1\)\s*$",
                "ALTER TABLE [${t}] ADD [${c}] integer;UPDATE [${t}] SET [${c}]=rowid;" +
                "CREATE TRIGGER [${t}_${c}_autoincrement] AFTER INSERT ON [${t}] WHEN new.[${c}] IS NULL " +
                "BEGIN UPDATE [${t}] SET [${c}]=new.rowid WHERE rowid=new.rowid; END", opt);
            // Example: alter table [T] add primary key ([C]) becomes CREATE UNIQUE INDEX [T_C_key]
            // ON [T]([C]); the brackets around C are optional.
            sql = Regex.Replace(sql, table + @"add\s+primary\s+key\s*\(\[?(?<c>[^\])]+?)\]?\)\s*$",
                "CREATE UNIQUE INDEX [${t}_${c}_key] ON [${t}]([${c}])", opt);
            // Drops the trigger made by the identity rewrite before the column goes, and $0
            // re-emits the original statement, giving DROP TRIGGER IF EXISTS
            // [T_C_autoincrement];alter table [T] drop column [C].
            return Regex.Replace(sql, table + @"drop\s+column\s+\[(?<c>[^\]]+)\]\s*$",
                "DROP TRIGGER IF EXISTS [${t}_${c}_autoincrement];$0", opt);
        }
       
        //---------------------二进制操作---------------------        
        /// <summary>
        /// 从图像或数据库的二进制保存到文件        
        /// </summary>
        /// <param name="sql">选择一个记录的语句</param>
        /// <param name="createFilePath">创建文件的路径,如:(c:\\sadhk.jpg)</param>
        /// <returns>成功或失败</returns>
        public bool ReadFile(string sql, string createFilePath)
        {           
            // Any failure, including a first column that is not binary, makes the method return
            // false.
            try
            {
                DataTable dt = DBTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                    return false;
                // Creates the target folder when it is missing and deletes an existing file so the
                // new one replaces it.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(createFilePath)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(createFilePath));
                }
                if (System.IO.File.Exists(createFilePath))
                {
                    System.IO.File.Delete(createFilePath);
                }

                // Only the first column of the first row is written, with the marker removed if
                // present.
                byte[] bFile = ReduceByteArr((byte[])dt.Rows[0][0]);                
                using (System.IO.FileStream fileStream = new System.IO.FileStream(createFilePath, System.IO.FileMode.Create))
                {
                    fileStream.Write(bFile, 0, bFile.Length);//数组填充
                    fileStream.Flush();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 写一个二进制(图像或文件)到数据库
        /// </summary>
        /// <param name="FilePath">文件的路径</param>
        /// <param name="SqlString">sql插入语句</param>
        /// <param name="ParamName">sql语句的参数</param>
        /// <param name="Add">是否增加文件数据的标记</param>
        /// <returns>受影响的记录行数</returns>
        public int WriteFile(string FilePath, string SqlString, string ParamName,bool Add)
        {
            // A missing file writes nothing and returns 0.
            if (!System.IO.File.Exists(FilePath))
            {
                return 0;
            }
            System.IO.FileStream fileStream = new System.IO.FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] bFile;
            int offset = 0;
            // With Add set, the data sits ten bytes in, behind the marker that ReduceByteArr
            // recognises; for example, a 100-byte file becomes a 110-byte value with the file in
            // bytes 10 to 109.
            if (Add)
            {
                offset = 10;
                bFile = new byte[fileStream.Length + 10];//添加文件数据标志
                bFile[0] = bFile[1] = bFile[2] = 3;//隐藏的数据标记
                bFile[3] = bFile[4] = bFile[5] = 6;//隐藏的数据标记
                bFile[6] = bFile[7] = bFile[8] = 9;//隐藏的数据标记

                bFile[9] = 0;//隐藏的数据标记
            }
            else
            {
                bFile = new byte[fileStream.Length ];
            }
            fileStream.Read(bFile, offset, (int)fileStream.Length);
            fileStream.Dispose();
           
            // The whole array is bound to the single named parameter, and the statement runs
            // through Excute and therefore through checkSql.
            return Excute(SqlString, new string[] { ParamName }, new object[] { bFile });//按数组
        }
        /// <summary>
        /// 获取第一张图片
        /// </summary>
        /// <param name="sql">sql语句第一个字段为图片</param>
        /// <returns>图片</returns>
        public Image ReadFileToImage(string sql)
        {
            // There is no catch here, unlike the other read helpers, so a failing read or
            // conversion throws to the caller; no row gives null.
            DataTable dt = DBTable(sql);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            byte[] bFile = (byte[])dt.Rows[0][0];

            bFile = ReduceByteArr(bFile);
            ImageConverter imgConver = new ImageConverter();
            return (Image)imgConver.ConvertFrom(bFile);
        }
        /// <summary>
        /// 读取图片到数组
        /// </summary>
        /// <param name="sql">sql语句第一个字段为图片</param>
        /// <returns>图片数组</returns>
        internal Image[] ReadFileToImageArr(string sql)
        {
            try
            {
                DataTable dt = DBTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                ImageConverter imgConver = new ImageConverter();
                Image[] imgarr = new Image[dt.Rows.Count];
                // Makes one image per row from the first column; a failure in any row makes the
                // whole result null.
                for (int i = 0; i < imgarr.Length; i++)
                {
                    byte[] bFile = (byte[])dt.Rows[i][0];
                    bFile = ReduceByteArr(bFile);
                    imgarr[i] = (Image)imgConver.ConvertFrom(bFile);
                }
                return imgarr;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 读文件一 也可以读图
        /// </summary>
        internal String ReadFileToString(string sql)
        {
            try
            {
                DataTable dt = DBTable(sql);
                // No row, any failure and an empty stored value all give an empty string.
                if (dt == null || dt.Rows.Count == 0)
                    return "";
                byte[] bFile = (byte[])dt.Rows[0][0];
                bFile = ReduceByteArr(bFile);
                return (new System.Text.UTF8Encoding()).GetString(bFile);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 读文件二 也可以读图
        /// </summary>
        internal String ReadFileToString(string sql, System.Text.Encoding converter)
        {
            try
            {
                DataTable dt = DBTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                    return "";
                byte[] bFile = (byte[])dt.Rows[0][0];
                bFile = ReduceByteArr(bFile);
                // Decodes with the encoding the caller passes instead of UTF-8.
                return converter.GetString(bFile);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 返回去除特殊字符的二进制数组
        /// </summary>
        internal byte[] ReadFileToByte(string sql)
        {
            try
            {
                // Returns null both when there is no row and when the read or the cast to bytes
                // fails.
                DataTable dt = DBTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                byte[] bFile = (byte[])dt.Rows[0][0];
                bFile = ReduceByteArr(bFile);
                return bFile;
            }
            catch
            {
                return null;
            }
        }       
        /// <summary>
        /// 去除前十位特殊字符
        /// </summary>
        internal byte[] ReduceByteArr(byte[] bFile)
        {
            // Strips the first ten bytes only when they exactly match the marker WriteFile adds
            // with Add set; any other array, including one shorter than ten bytes, is returned
            // unchanged. An array holding just the marker gives an empty array.
            if (bFile.Length >= 10 &&
                bFile[0] == 3 && bFile[1] == 3 && bFile[2] == 3 &&
                bFile[3] == 6 && bFile[4] == 6 && bFile[5] == 6 &&
                bFile[6] == 9 && bFile[7] == 9 && bFile[8] == 9 &&
                bFile[9] == 0)
            {
                byte[] temparr = new byte[bFile.Length - 10];
                for (int i = 0; i < temparr.Length; i++)
                {
                    temparr[i] = bFile[i + 10];
                }
                bFile = temparr;
            }
            return bFile;
        }
    }
}
