using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace mimenex
{
    /// <summary>
    /// Data access for every form: one connection string from App.config, opened through the
    /// provider that its providerName names.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// The signed-in user, {0} of the permission template.
        /// </summary>
        public static string UserID;

        private static DbConnection Open()
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["mimenex"];
            DbConnection conn = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            conn.ConnectionString = setting.ConnectionString;
            conn.Open();
            return conn;
        }

        /// <summary>
        /// The first cell of the result as text, or "" when there is none.
        /// </summary>
        public static string Scalar(string sql)
        {
            using (DbConnection conn = Open())
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        public static DataTable Table(string sql)
        {
            using (DbConnection conn = Open())
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                DataTable table = new DataTable();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }

        /// <summary>
        /// The user's permission for code, read through the stored permission template that the
        /// menus read too. An empty code names no permission and passes.
        /// </summary>
        public static int QX(string code)
        {
            if (code == "")
            {
                return 1;
            }
            string sql = "SELECT   FLname \r\n  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]\r\n  where  LXID=0  AND   FLID=3  ";
            return Convert.ToInt32(Scalar(string.Format(Scalar(sql), UserID, code)));
        }

        /// <summary>
        /// Writes the grid's column headers and rows to the .xlsx file.
        /// </summary>
        public static void ExportExcel(string file, DataGridView grid)
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(grid.Columns[c].HeaderText);
            }
            for (int r = 0; r < grid.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < grid.Columns.Count; c++)
                {
                    row.CreateCell(c).SetCellValue(Convert.ToString(grid.Rows[r].Cells[c].Value));
                }
            }
            using (FileStream stream = File.Create(file))
            {
                book.Write(stream);
            }
        }
    }
}
