/*
 * Static data-access helpers over a Jet OLE DB database. The database file path comes from the
 * DBConnectionString app setting, mapped to a server path when the type is initialised. dosql runs
 * a statement on its own connection, CreateDataSet fills a DataSet from a query, and ToSQL with
 * Quote turns a value into an SQL literal.
 */
using System;
using System.Web;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using evleren.sk;


namespace evleren.sk
{
    /// <summary>
    /// SqlHelper 的摘要说明
    /// </summary>
    public class SqlHelper
    {

        //数据库连接地址
        public static string  ConnString =
         "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["DBConnectionString"]);


        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="strsql">SQL语句</param>
        /// <returns>
        /// 执行完成返回true
        /// </returns>
        public static bool dosql(string strsql)
        {
            //创建连接对象
            OleDbConnection sqlConn = new OleDbConnection(ConnString);
            OleDbCommand sqlComm = new OleDbCommand(strsql, sqlConn);
            sqlComm.CommandType = CommandType.Text;
            try
            {
                // The connection was just created, so it is always opened here. finally closes and
                // disposes it even if execution throws, and the exception still propagates, so a
                // return of true means the statement ran.
                if (sqlConn.State == ConnectionState.Closed)
                    sqlConn.Open();
                //执行SQL
                sqlComm.ExecuteNonQuery();
            }
            finally
            {
                if (sqlConn.State == ConnectionState.Open)
                    sqlConn.Close();
                sqlConn.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Type codes for ToSQL: only FIELD_TYPE_Number changes the output, and every other code
        /// yields quoted text.
        /// </summary>
        public const int FIELD_TYPE_Text = 0;
            public const int FIELD_TYPE_Number = 1;
            public const int FIELD_TYPE_Date = 2;
            public const int FIELD_TYPE_Memo = 3;

        /// <summary>
        /// 将参数转换为T_SQL语句的参数
        /// </summary>
        /// <param name="Param"></param>
        /// <param name="iType"></param>
        /// <returns></returns>
        public static string ToSQL(string Param, int iType)
            {
                // Null or empty input becomes the unquoted keyword Null.
                if ((Param == null) || (Param.Length == 0))
                    return "Null";

                string sTemp = Quote(Param);

                // Numbers lose the quotes and use '.' as the decimal mark, so "3,5" becomes 3.5,
                // while the text O'Neil becomes 'O''Neil'.
                if (iType == FIELD_TYPE_Number)
                    return sTemp.Replace(',', '.');
                else
                    return "'" + sTemp + "'";
            }


        /// <summary>
        /// 返回查询所有记录的数据集
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public static DataSet CreateDataSet(String strSQL)
        {
                // The adapter opens and closes its own connection around Fill.
                OleDbDataAdapter sqlda = new OleDbDataAdapter(strSQL, ConnString);
                DataSet sqlds = new DataSet();
                sqlda.Fill(sqlds);

                return sqlds;
            }

        /// <summary>
        /// 将字符替换
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static string Quote(string Param)
            {
                if ((Param == null) || (Param.Length == 0))
                    return "";

                // Doubling each single quote keeps it as a literal character inside a quoted SQL
                // string.
                return Param.Replace("'", "''");
            }

    }

}
