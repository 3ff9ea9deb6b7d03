/*
 * Puts a password on the current user's compact database by compacting its file under a connection
 * string that carries the password.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data.Sql;

namespace ClassLib_Utilities
{
    class clsEERecords
    {
        public bool SetDBPassword(string pw)
        {
            bool rt = false;
            dbSQLServer db = CurrentUser.dbDatabase;
            string strConn = db.Connection.ConnectionString;

            try
            {
                // Only connection strings that name an .sdf file are acted on; any other database
                // is left as it is.
                if (strConn.ToUpper().Contains(".SDF"))
                {
                    // It is a sdf database file
                    db.Connection.Close();
                    // The context's connection is closed just before this because Compact needs
                    // the file free, and it is reopened right after.
                    using (SqlCeEngine dbTemp = new SqlCeEngine(strConn))
                    {
                        string dbFullPassword = string.Format("Data Source=; Password ={0};", pw);
                        dbTemp.Compact(dbFullPassword);
                    }

                    db.Connection.ConnectionString = string.Format("{0};Password ={1};", strConn.TrimEnd(';'), pw);
                    db.Connection.Open();
                    rt = true;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error setting the database password. " + ex.Message);
                clsLog.ErrorLog("clsEERecords:SetDBPassword", ex.ToString());
            }

            return rt;
        }
}
}
