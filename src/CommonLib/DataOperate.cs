using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SOLMEREN.B2I.CommonLib
{
    /// <summary>
    /// The program's database access, on the MariaDB database named by the connection string "B2I"
    /// of App.config. Every call goes through one connection, so that a session setting such as
    /// "set rowcount" holds for the calls that follow it.
    /// </summary>
    public class DataOperate
    {
        private static readonly DataOperate instance = new DataOperate();
        private static MySqlConnection connection;

        public static DataOperate GetInstance(string name)
        {
            return instance;
        }

        /// <summary>A command on the shared connection, with the values bound as @p0, @p1, ...</summary>
        private static MySqlCommand CreateCommand(string sql, object[] values)
        {
            if (connection == null)
            {
                connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["B2I"].ConnectionString);
                connection.Open();
            }
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        /// <summary>SELECT * FROM tableName [WHERE where], into a table of that name.</summary>
        public static DataSet RunSqlGetData(string tableName, string where)
        {
            return RunSqlGetData1("SELECT * FROM " + tableName + (where == "" ? "" : " WHERE " + where), tableName);
        }

        public static DataSet RunSqlGetData1(string sql, string tableName, params object[] values)
        {
            DataSet ds = new DataSet();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(CreateCommand(sql, values)))
            {
                adapter.Fill(ds, tableName);
            }
            return ds;
        }

        /// <summary>
        /// Runs a statement. SQL Server's "set rowcount N" (at most N rows from each query that
        /// follows, 0 for no limit) becomes MariaDB's sql_select_limit.
        /// </summary>
        public static int RunSql(string sql, params object[] values)
        {
            Match rowcount = Regex.Match(sql, @"^\s*set\s+rowcount\s+(\d+)\s*$", RegexOptions.IgnoreCase);
            if (rowcount.Success)
            {
                long limit = long.Parse(rowcount.Groups[1].Value);
                sql = "SET sql_select_limit = " + (limit == 0 ? "DEFAULT" : "@p0");
                values = new object[] { limit };
            }
            using (MySqlCommand command = CreateCommand(sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Stores every row of every table, a row whose key already stands replacing it.</summary>
        public static void UpdateDataSet(DataSet ds)
        {
            foreach (DataTable table in ds.Tables)
            {
                string[] columns = new string[table.Columns.Count];
                string[] names = new string[table.Columns.Count];
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i] = table.Columns[i].ColumnName;
                    names[i] = "@p" + i;
                }
                string sql = "REPLACE INTO " + table.TableName + " (" + string.Join(", ", columns) +
                    ") VALUES (" + string.Join(", ", names) + ")";
                foreach (DataRow row in table.Rows)
                {
                    RunSql(sql, row.ItemArray);
                }
            }
        }

        public DateTime GetServerDateTime()
        {
            using (MySqlCommand command = CreateCommand("SELECT NOW()", new object[0]))
            {
                return (DateTime)command.ExecuteScalar();
            }
        }

        /// <summary>The office and the offices below it down to the given level: own office first, then by ORDERID.</summary>
        public DataSet GetOrganList(string organID, string level)
        {
            return RunSqlGetData1("WITH RECURSIVE SUBORGAN AS (SELECT * FROM ORGAN WHERE ORGID = @p0 " +
                "UNION ALL SELECT ORGAN.* FROM ORGAN JOIN SUBORGAN ON ORGAN.PARENTID = SUBORGAN.ORGID) " +
                "SELECT ORGID, ORGNAME, SQLCONDITION, ORGLEVEL, ORDERID FROM SUBORGAN WHERE ORGLEVEL <= @p1 " +
                "ORDER BY ORGID <> @p0, ORDERID", "ORGAN", organID, level);
        }

        /// <summary>Column 0: the branch numbers of the level-05 offices under a level-04 office.</summary>
        public DataSet GetLeafBank(string organID)
        {
            return RunSqlGetData1("SELECT SUBSTRING_INDEX(SQLCONDITION, '+', -1) AS BRNO FROM ORGAN " +
                "WHERE PARENTID = @p0 AND ORGLEVEL = '05' ORDER BY ORDERID", "ORGAN", organID);
        }
    }
}
