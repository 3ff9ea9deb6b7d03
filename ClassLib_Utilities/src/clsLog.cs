/*
 * Records events and errors as rows in the EventLog and ErrorLog tables, using the database object
 * taken from CurrentUser. Lines go to Errors.txt beside the executable when there is no database
 * or the insert fails. Every public ErrorLog and EventLog call goes through LogIt, which lets only
 * one writer in at a time. TxtLog has a separate lock, and LogIt calls it while still holding its
 * own. Before each insert, LogIt checks EventLog for a MethodID column and adds one to both tables
 * if it is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ClassLib_Utilities {
  using RALMENEX.Utility.Files;

  public static class clsLog {
    public static string FilePath = "";
    /// <summary>
    /// Runs once, on first use of clsLog.
    /// </summary>
    static clsLog() {
      sComputerName = SystemInformation.ComputerName;
      string sPath = Path.GetDirectoryName(Application.ExecutablePath);
      char ch = Path.DirectorySeparatorChar;
      // Example: an executable in C:\App gives C:\App\Errors.txt.
      FilePath = sPath + ch.ToString() + fname;
    }

    /// <summary>
    /// The overloads without methodID store -9999 as MethodID. The overloads with it store the
    /// value given.
    /// </summary>
    public static void ErrorLog(string eCode, string Comment) {
      LogIt(eCode, Comment, true);
    }

    public static void ErrorLog(string eCode, string Comment, int methodID) {
      LogIt(eCode, Comment, true, methodID);
    }

    public static void EventLog(string eCode, string Comment) {
      LogIt(eCode, Comment, false);
    }
    public static void EventLog(string eCode, string Comment, int methodID) {
      LogIt(eCode, Comment, false, methodID);
    }

    static object lockDBlog = new object();

    static dbSQLServer dbDatabase { get { return CurrentUser.dbDatabase; } }
    static string sComputerName;
    static string fname = "Errors.txt";

    static void LogIt(string eCode, string Comment, bool isErrorLog) {
      lock (lockDBlog) {
        string sComment = Comment;
        string sql;
        // Get user from current user or user ID if that fails
        string sUserName = CurrentUser.UserName.Trim();
        // A blank user name falls back to CurrentUser.UserID.
        if (sUserName.Length < 1)
          sUserName = CurrentUser.UserID;

        //Upgrade code for adding MethodID column to the Event and Error logs
        try {
          string checkSql = "SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'EventLog' AND COLUMN_NAME = {0}";
          string dbFile = String.Empty;
          dbFile = clsPasswordUtils.CoDecode(iniFile.IniReadStr("Database", "Connection", dbFile));

          // The query inspects only EventLog. When no MethodID column is found, both EventLog and
          // ErrorLog are altered, and existing rows receive the -9999 default. Any error here is
          // shown in a message box and logging then carries on.
          if (!IsAny(dbDatabase.ExecuteQuery<object>(checkSql, "MethodID"))) {
            string alterSql = "ALTER TABLE EventLog ADD MethodID int NOT NULL DEFAULT '-9999'";
            dbDatabase.ExecuteCommand(alterSql);

            alterSql = "ALTER TABLE ErrorLog ADD MethodID int NOT NULL DEFAULT '-9999'";
            dbDatabase.ExecuteCommand(alterSql);
          }
        }
        catch (Exception eX) {
          MessageBox.Show(eX.Message);
        }

        try {
          string type = "Event";
          if (isErrorLog) {
            type = "Error";
          }
          if (dbDatabase != null) {
            // Descriptions longer than 255 characters are cut to 246 characters plus the
            // 9-character marker " (...txt)", exactly 255. The full comment goes to the text file.
            // For example, a 300-character comment is stored as its first 246 characters followed
            // by the marker.
            if (Comment.Length > 255) {
              string sx = " (...txt)";
              sComment = Comment.Substring(0, 255 - sx.Length);
              sComment += sx;
              TxtLog(FilePath, type + " comment too long for db - '" + Comment + "'");
            }
            if (isErrorLog) {
              sql = "INSERT ErrorLog (UserName, ComputerName, EventDate, ErrorCode, Description, MethodID) VALUES ({0},{1},{2},{3},{4}, {5})";
            }
            else {
              sql = "INSERT EventLog (UserName, ComputerName, EventDate, Action, Description, MethodID) VALUES ({0},{1},{2},{3},{4},{5})";
            }
            // The values are handed to ExecuteCommand in the order of the {0} to {5} placeholders.
            object[] parms = { sUserName, sComputerName, DateTime.Now, eCode, sComment, -9999 };
            dbDatabase.ExecuteCommand(sql, parms);
          }
          else {
            // Without a database only the comment text is written; eCode and the log type are
            // dropped.
            TxtLog(FilePath, Comment);
          }
        } catch (Exception e) {
          // If the insert fails, the comment and the exception message are written to the text
          // file instead.
          TxtLog(FilePath, "Event Log Fail Comment: " + Comment + " Exception: " + e.Message);
        }
      }
    }

    /// <summary>
    /// Treats a null result the same as an empty one.
    /// </summary>
    private static bool IsAny<T>(IEnumerable<T> data) {
      return ((data != null) && data.Any());
    }
    /// <summary>
    /// Same steps as the overload above, except that MethodID takes the methodID argument.
    /// </summary>
    static void LogIt(string eCode, string Comment, bool isErrorLog, int methodID) {
      lock (lockDBlog) {
        string sComment = Comment;
        string sql;
        // Get user from current user or user ID if that fails
        string sUserName = CurrentUser.UserName.Trim();
        if (sUserName.Length < 1)
          sUserName = CurrentUser.UserID;

        //Upgrade code for adding MethodID column to the Event and Error logs
        try {
          string checkSql = "SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'EventLog' AND COLUMN_NAME = {0}";
          string dbFile = String.Empty;
          dbFile = clsPasswordUtils.CoDecode(iniFile.IniReadStr("Database", "Connection", dbFile));

          if (!IsAny(dbDatabase.ExecuteQuery<object>(checkSql, "MethodID"))) {
            string alterSql = "ALTER TABLE EventLog ADD MethodID int NOT NULL DEFAULT '-9999'";
            dbDatabase.ExecuteCommand(alterSql);

            alterSql = "ALTER TABLE ErrorLog ADD MethodID int NOT NULL DEFAULT '-9999'";
            dbDatabase.ExecuteCommand(alterSql);
          }
        }
        catch (Exception eX) {
          MessageBox.Show(eX.Message);
        }

        try {
          string type = "Event";
          if (isErrorLog) {
            type = "Error";
          }
          if (dbDatabase != null) {
            if (Comment.Length > 255) {
              string sx = " (...txt)";
              sComment = Comment.Substring(0, 255 - sx.Length);
              sComment += sx;
              TxtLog(FilePath, type + " comment too long for db - '" + Comment + "'");
            }
            if (isErrorLog) {
              sql = "INSERT ErrorLog (UserName, ComputerName, EventDate, ErrorCode, Description, MethodID) VALUES ({0},{1},{2},{3},{4}, {5})";
            }
            else {
              sql = "INSERT EventLog (UserName, ComputerName, EventDate, Action, Description, MethodID) VALUES ({0},{1},{2},{3},{4},{5})";
            }
            object[] parms = { sUserName, sComputerName, DateTime.Now, eCode, sComment, methodID };
            dbDatabase.ExecuteCommand(sql, parms);
          }
          else {
            TxtLog(FilePath, Comment);
          }
        }
        catch (Exception e) {
          TxtLog(FilePath, "Event Log Fail Comment: " + Comment + " Exception: " + e.Message);
        }
      }
    }

    static object lockTxtlog = new object();
    static CIniFile iniFile = new CIniFile();

    public static void TxtLog(string msg) {
      TxtLog(FilePath, msg);
    }

    /// <summary>
    /// Creates the file if it is missing, then opens it, seeks to the end and appends one line with
    /// user, computer, date and time and the message, ending in CRLF.
    /// </summary>
    public static void TxtLog(string fname, string msg) {
      lock (lockTxtlog) {
        if (!File.Exists(fname)) {
          using (FileStream fs = File.Create(fname)) { }
        }

        string logText = "";
        DateTime now = DateTime.Now;

        logText = CurrentUser.UserName + ", " + sComputerName + ", " + now.ToShortDateString() + " " + now.ToLongTimeString() + ", " + msg + "\r\n";

        using (FileStream fileStream = File.OpenWrite(fname)) {
          fileStream.Seek(0, SeekOrigin.End);
          // GetBytes never emits the UTF-8 preamble; UTF8Encoding(true) exposes it only through
          // GetPreamble. So no byte-order mark is written in the middle of the file.
          Byte[] text = new UTF8Encoding(true).GetBytes(logText);
          fileStream.Write(text, 0, text.Length);
          fileStream.Close();
        }
      }
    }
  }
}
