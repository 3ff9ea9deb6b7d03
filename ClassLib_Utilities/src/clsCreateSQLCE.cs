/*
 * Builds a local SQL Server Compact database file with a fixed set of tables and copies in-memory
 * record arrays into it, one table per copy method. The shared connection field is set only by
 * connect, which also creates the file and all its tables when the file is missing. Connect must
 * therefore succeed before any copy method does work; without it the Copy methods skip their work
 * without a message, and CopySampleAndProjects throws. Each copy method reopens the shared
 * connection, inserts every record while stepping an optional progress bar and pumping the UI
 * message loop, then closes the connection again. Most failures are shown in message boxes rather
 * than thrown, so callers learn of failure only through connect's return value.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using RALMENEX.Utility;
using System.Linq;
using System.Collections.Generic;

namespace ClassLib_Utilities
{
    class clsCreateSQLCE
    {
        /// <summary>
        /// Shared connection to the target file. It is null until connect succeeds and is replaced
        /// on each later successful connect. Every Copy method opens it at its start and closes it
        /// at its end, so between calls it is left closed.
        /// </summary>
        SqlCeConnection dbSDF;

        public clsCreateSQLCE()
        {

        }//new

        // --------------------------------------
        public bool connect (string fname )
        {
            // connects to exist database or creates new one
            string strSQLConn = "Data Source=" + fname;
            // bExist doubles as the result: it is true if the file was already there or was just
            // created with all its tables.
            bool bExist = File.Exists(fname);
            try
            {
                if (!bExist)
                {
                    // CreateSDFDatabase returns false when any table fails to be created, and then
                    // no connection is made.
                    bExist = CreateSDFDatabase(fname); //create new sdf database:
                }

                if (bExist)
                {
                    // Any earlier connection is closed before it is replaced, so an instance holds
                    // at most one. The new connection is not opened here; the copy methods open it
                    // themselves.
                    if (dbSDF != null) dbSDF.Close();
                    dbSDF = new SqlCeConnection(strSQLConn);
                }
            }
            catch (Exception er)
            {
                // On any failure the full exception text is shown and false is returned.
                MessageBox.Show(er.ToString());
                bExist = false;
            }

            return bExist;
        }//connect

        // --------------------------------------
        private bool CreateSDFDatabase(string fname)
        {
            // Create new sdf database

            bool bres = false;
            string sql;
            // Max Database Size sets the file size cap, in megabytes, for the new database.
            string strSQLConn = "data source=" + fname + ";Max Database Size = 500";
            SqlCeEngine engine;

            // A file that already exists is never overwritten. The method warns the user and
            // returns false without touching the file.
            if (!System.IO.File.Exists(fname))
            {
                engine = new SqlCeEngine(strSQLConn);
                // CreateDatabase only makes an empty file. The tables are added next through a
                // separate temporary connection that uses the same connection string.
                engine.CreateDatabase();
                engine.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("File name '" + fname + "' exist.\nPlease select a unique name.");
                return bres;
            }

            SqlCeConnection dbTemp = new SqlCeConnection();
            dbTemp.ConnectionString = strSQLConn;
            dbTemp.Open();
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = dbTemp;
            cmd.CommandType = CommandType.Text;
            

            // Tables are created one after another on the same command. If one fails, the catch
            // reports it and the remaining tables are not created. The file and any tables already
            // made stay in place, and bres stays false.
            try
            {

                // Links project names to sample keys. The composite key lets one sample sit in
                // many projects and one project hold many samples, but rejects the same pair
                // twice; CopySampleAndProjects fills RecKey with the database-assigned Samples
                // key.
                sql = "CREATE TABLE Project("+
                "ProjectName nchar(40) NOT NULL, "+
                "RecKey bigint NOT NULL, "+
                "PRIMARY KEY (ProjectName,RecKey))";

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // AutoKey is an identity column that numbers the rows itself, which is why
                // CopyErrorLog and CopyEventLog never insert it.
                sql = "CREATE TABLE ErrorLog( "+
                    "AutoKey bigint IDENTITY(1,1) PRIMARY KEY, "+
                    "UserName nchar(40) NULL, "+
                    "ComputerName nchar(50) NULL, "+
                    "EventDate datetime NULL, "+
                    "ErrorCode nchar(20) NULL, "+
                    "Description nchar(255) NULL) ";

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                sql = "CREATE TABLE EventLog("+ 
                "AutoKey bigint IDENTITY(1,1) PRIMARY KEY,"+
                "UserName nchar(40) NULL,"+
                "ComputerName nchar(50) NULL,"+
                "EventDate datetime NULL,"+
                "Action nchar(20) NULL,"+
                "Description nchar(255) NULL)";

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // UserID is the primary key, so CopyUsers skips blank IDs, and a repeated ID fails
                // the insert and ends that copy.
                sql = "CREATE TABLE Users(" +
                "UserID nchar(20) NOT NULL PRIMARY KEY,"+
                "Password nchar(20) NULL,"+
                "UserName nchar(40) NULL,"+
                "Email nchar(80) NULL,"+
                "AccessLevel tinyint NULL DEFAULT (0),"+ 
                "Active bit NULL,"+
                "PasswordDate datetime NULL,"+
                "Password1 nchar(20) NULL,"+
                "Password2 nchar(20) NULL,"+
                "Password3 nchar(20) NULL,"+
                "Password4 nchar(20) NULL)";

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                sql = "CREATE TABLE SampleTypes(SampleType nchar(20) PRIMARY KEY)";

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // RecKey is an identity column, so copied samples get keys assigned by this
                // database. Pattern holds long text and CE_Data holds raw bytes.
                sql = "CREATE TABLE Samples("+
                "RecKey bigint IDENTITY(1,1) PRIMARY KEY,"+ 
                "sampleid nchar(40) NULL,"+ 
                "ProjectName nchar(20) NULL,"+ 
                "capillary tinyint NULL,"+ 
                "rundate datetime NULL,"+ 
                "genus nchar(40) NULL,"+ 
                "species nchar(40) NULL,"+ 
                "subspecies nchar(40) NULL,"+ 
                "description nchar(255) NULL,"+
                "sampletype nchar(40) NULL,"+ 
                "goodorbad tinyint NULL,"+ 
                "operator nchar(40) NULL,"+ 
                "rawfile nchar(255) NULL,"+ 
                "StartIdx int NULL,"+ 
                "EndIdx int NULL,"+ 
                "Pattern ntext NULL,"+ 
                "CE_Data image NULL,"+ 
                "primer nchar(20) NULL)";

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // Same shape as Samples minus the capillary, run date, quality, operator and
                // raw-file columns, plus LibraryName.
                sql = "CREATE TABLE DNALib(RecKey bigint IDENTITY(1,1) PRIMARY KEY,"+
                "sampleid nchar(40) NULL,"+ 
                "genus nchar(40) NULL,"+
                "species nchar(40) NULL,"+ 
                "subspecies nchar(40) NULL,"+ 
                "description nchar(255) NULL,"+ 
                "StartIdx int NULL,"+ 
                "EndIdx int NULL,"+ 
                "Pattern ntext NULL,"+
                "CE_Data image NULL,"+
                "primer nchar(20) NULL,"+
                "sampletype nchar(40) NULL,"+ 
                "LibraryName nchar(40) NULL)";

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // ParamName is the key and type is a single character; CopyParamsConfig writes
                // each setting's type in its string form.
                sql = "CREATE TABLE ParamsConfig("+
                "ParamName nchar(20) PRIMARY KEY,"+
                "txtValue nchar(50) NULL,"+ 
                "type nchar(1) NULL)";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // Reached only when every CREATE TABLE statement has succeeded.
                bres = true;

            }
            catch (SqlCeException sqlex)
            {
                MessageBox.Show("Sql exception: " + sqlex.Message);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Exception: " + ex.Message);
            }
            finally
            {
                // The temporary connection is closed on every path, so the file is released before
                // connect attaches its own connection to it.
                dbTemp.Close();
                dbTemp = null;
            }

            return bres;

        }//CreateSDFDatabase

        // --------------------------------------
        public void CopySamples(Sample[] lrecs, ref ProgressBar pb)
        {
            // copy Sample
            int i, icnt = 0;

            try
            {
                // The bar runs from 0 to the record count and gains one step per record, so with
                // 50 records it ends at 50.
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                // Nothing is copied unless connect has set dbSDF; otherwise the method only closes
                // nothing and returns.
                if (dbSDF != null)
                {
                    // Close followed by Open leaves the connection open whether or not it was
                    // already open when the method was called.
                    dbSDF.Close();
                    dbSDF.Open();

                    // The SELECT gives the adapter the table's real schema, and the command
                    // builder derives from it the INSERT that Update will run for new rows.
                    SqlCeDataAdapter da = new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM Samples ORDER BY [RecKey]", dbSDF));
                    SqlCeCommandBuilder builder = new SqlCeCommandBuilder(da);

                    DataSet ds = new DataSet("Samples");
                    ds.Tables.Add("Samples");

                    // Fill loads the columns, so rows from NewRow carry every Samples column. Any
                    // rows already in the table are loaded too, but they stay unchanged and are
                    // not written back.
                    da.Fill(ds.Tables["Samples"]);
                    
                    DataTable smpGrid = ds.Tables["Samples"];
                    DataRow row;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;

                        row = smpGrid.NewRow();

                        // RecKey is left for the identity column to fill, and ProjectName is not
                        // set by this method.
                        row["sampleid"] = lrecs[i].sampleid;
                        row["capillary"] = lrecs[i].capillary;
                        row["rundate"] = lrecs[i].rundate;

                        row["genus"] = lrecs[i].genus;
                        row["species"] = lrecs[i].species;
                        row["subspecies"] = lrecs[i].subspecies;
                        row["description"] = lrecs[i].description;
                        row["sampletype"] = lrecs[i].sampletype;

                        row["goodorbad"] = lrecs[i].goodorbad;
                        row["operator"] = lrecs[i].@operator;
                        row["rawfile"] = lrecs[i].rawfile;
                        row["StartIdx"] = lrecs[i].StartIdx;
                        row["EndIdx"] = lrecs[i].EndIdx;

                        row["Pattern"] = lrecs[i].Pattern;
                        // CE_Data is stored as a plain byte array. A record whose CE_Data is null
                        // throws here, which stops the copy at that record.
                        row["CE_Data"] = lrecs[i].CE_Data.ToArray();
                        row["primer"] = lrecs[i].primer;

                        smpGrid.Rows.Add(row);

                        // The bar moves at once, but it only repaints when the message loop runs.
                        if (pb != null) pb.Value = pb.Value + 1;
                        // The message loop is pumped on every 20th record so the window stays
                        // responsive and the bar repaints; with 45 records that happens at records
                        // 20 and 40.
                        if (icnt % 20 == 0) System.Windows.Forms.Application.DoEvents();
                    }

                    // All rows are written in a single Update after the loop. An error while
                    // building rows therefore writes none of them, and an error inside Update
                    // reports icnt as the full record count.
                    da.Update(ds, "Samples");

                }
            }
            catch (System.Exception ex)
            {
                // icnt is the 1-based number of the record being handled when the failure
                // happened.
                MessageBox.Show("Coping Samples Rec# " + icnt.ToString() + "\n" + ex.ToString());
            }

            // The connection is closed on every path, success or failure, which matches the open
            // at the start of the method.
            if (dbSDF != null) dbSDF.Close();
        }//CopySamples

        /// <summary>
        /// Works through the same steps as CopySamples, applied to the DNALib table. Rows are
        /// collected in an adapter-backed table and written in one Update at the end.
        /// </summary>
        public void CopyDNALib(DNALib[] lrecs, ref ProgressBar pb)
        {
            // copy DNALib
            int i, icnt = 0;

            try
            {
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                if (dbSDF != null)
                {
                    dbSDF.Close();
                    dbSDF.Open();

                    SqlCeDataAdapter da = new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM DNALib ORDER BY [RecKey]", dbSDF));
                    SqlCeCommandBuilder builder = new SqlCeCommandBuilder(da);

                    DataSet ds = new DataSet("DNALib");
                    ds.Tables.Add("DNALib");

                    da.Fill(ds.Tables["DNALib"]);
                    
                    DataTable smpGrid = ds.Tables["DNALib"];
                    DataRow row;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;

                        row = smpGrid.NewRow();

                        row["sampleid"] = lrecs[i].sampleid;

                        row["genus"] = lrecs[i].genus;
                        row["species"] = lrecs[i].species;
                        row["subspecies"] = lrecs[i].subspecies;
                        row["description"] = lrecs[i].description;
                        row["StartIdx"] = lrecs[i].StartIdx;
                        row["EndIdx"] = lrecs[i].EndIdx;

                        row["Pattern"] = lrecs[i].Pattern;
                        row["LibraryName"] = lrecs[i].LibraryName;
                        // As in CopySamples, a null CE_Data throws here and stops the copy.
                        row["CE_Data"] = lrecs[i].CE_Data.ToArray();
                        row["primer"] = lrecs[i].primer;
                        row["sampletype"] = lrecs[i].sampletype;

                        smpGrid.Rows.Add(row);

                        if (pb != null) pb.Value = pb.Value + 1;
                        if (icnt % 20 == 0) System.Windows.Forms.Application.DoEvents();
                    }

                    // The whole batch is written here. Until this call, nothing from this method
                    // has reached the file.
                    da.Update(ds, "DNALib");

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Coping Samples Rec# " + icnt.ToString() + "\n" + ex.ToString());
            }

            if (dbSDF != null) dbSDF.Close();
        }//CopyDNALib
        
        // --------------------------------------
        public void CopySampleTypes(SampleType[] lrecs, ref System.Windows.Forms.ProgressBar pb)
        {
            // copy Sample Type
            int i, icnt = 0;
            SampleType smp = new SampleType();
            string sql = "";
            string strConnection = "";

            try
            {
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                // Unlike the adapter-based copies, each record is inserted by its own execution,
                // so rows inserted before a failing record stay in the table.
                if (dbSDF != null)
                {
                    strConnection = dbSDF.ConnectionString;
                    dbSDF.Close();
                    dbSDF.Open();

                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = dbSDF;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;
                        smp = lrecs[i];

                        sql = "INSERT INTO SampleTypes (SampleType) " +
                            "VALUES (@SampleType)";
                        cmd.CommandText = sql;
                        // The same command object is reused for every record, so its parameters
                        // are cleared each pass. Without this, AddWithValue would pile up
                        // duplicate parameters.
                        cmd.Parameters.Clear();
                        // DbValue sends a null value as SQL NULL. Because SampleType is the
                        // primary key, a null or repeated type fails this insert and ends the
                        // copy.
                        cmd.Parameters.AddWithValue("@SampleType", DbValue(smp.SampleType1));
                        cmd.ExecuteNonQuery();
                        if (pb != null) pb.Value = pb.Value + 1;

                    }
                }
                // The message loop is pumped only once, after all rows, so the bar may not repaint
                // while the loop runs.
                Application.DoEvents();
            }
            catch (System.Exception ex)
            {
                // The message shows the record number, the connection string and the last SQL text
                // that was run.
                MessageBox.Show("Coping Errorlog Rec# " + icnt.ToString() + "\n" + ex.Message +
                    "\nConnection string: " + strConnection + "\n" + sql);
            }
            if (dbSDF != null) dbSDF.Close();

        }//CopySampleType

        // --------------------------------------
        public void CopyProject(Project[] lrecs, ref System.Windows.Forms.ProgressBar pb)
        {
            // copy Project
            int i, icnt = 0;
            Project smp = new Project();
            string sql = "";
            string strConnection = "";

            try
            {
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                if (dbSDF != null)
                {
                    strConnection = dbSDF.ConnectionString;
                    dbSDF.Close();
                    dbSDF.Open();

                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = dbSDF;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;
                        smp = lrecs[i];

                        sql = "INSERT INTO Project (ProjectName, RecKey) " +
                            "VALUES (@ProjectName,@RecKey)";
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@ProjectName", DbValue(smp.ProjectName));
                        // The pair (ProjectName, RecKey) is the table's key, so a repeated pair
                        // fails the insert and stops the copy at that record.
                        cmd.Parameters.AddWithValue("@RecKey", smp.RecKey);
                        cmd.ExecuteNonQuery();
                        if(pb != null) pb.Value = pb.Value + 1;

                    }
                }
                Application.DoEvents();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Coping Errorlog Rec# " + icnt.ToString() + "\n" + ex.Message +
                    "\nConnection string: " + strConnection + "\n" + sql);
            }
            if (dbSDF != null) dbSDF.Close();



        }//CopyProject

        // --------------------------------------
        public void CopyParamsConfig(ParamsConfig[] lrecs, ref System.Windows.Forms.ProgressBar pb)
        {
            // copy Config
            int i, icnt = 0;
            ParamsConfig smp = new ParamsConfig();
            string sql = "";
            string strConnection = "";

            try
            {
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                if (dbSDF != null)
                {
                    strConnection = dbSDF.ConnectionString;
                    dbSDF.Close();
                    dbSDF.Open();

                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = dbSDF;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;
                        smp = lrecs[i];

                        sql =
                        "INSERT INTO ParamsConfig (ParamName,txtValue,type) VALUES (@ParamName, @txtValue, @type)";
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@ParamName", DbValue(smp.ParamName));
                        cmd.Parameters.AddWithValue("@txtValue", DbValue(smp.txtValue));
                        // type is converted to its string form to fit the one-character column.
                        cmd.Parameters.AddWithValue("@type", smp.type.ToString());
                        cmd.ExecuteNonQuery();
                        if (pb != null) pb.Value = pb.Value + 1;

                    }
                    // Here DoEvents runs only when a connection was present.
                    Application.DoEvents();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Coping Errorlog Rec# " + icnt.ToString() + "\n" + ex.Message +
                    "\nConnection string: " + strConnection + "\n" + sql);
            }
            if (dbSDF != null) dbSDF.Close();

        }//CopyParamsConfig

        // --------------------------------------
        public void CopyErrorLog(ErrorLog[] lrecs, ref System.Windows.Forms.ProgressBar pb)
        {
            // copy ErrorLog
            int i, icnt = 0;
            ErrorLog smp = new ErrorLog();
            string sql = "";
            string strConnection = "";

            try
            {
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                if (dbSDF != null)
                {
                    strConnection = dbSDF.ConnectionString;
                    dbSDF.Close();
                    dbSDF.Open();

                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = dbSDF;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;
                        smp = lrecs[i];

                        // ErrorCode is not copied, and AutoKey is generated, so copied rows get
                        // new keys and a NULL error code.
                        sql = "INSERT INTO ErrorLog (UserName,ComputerName,EventDate,Description) " +
                            "VALUES (@UserName, @ComputerName, @EventDate, @Description)";
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@UserName", DbValue(smp.UserName));
                        cmd.Parameters.AddWithValue("@ComputerName", DbValue(smp.ComputerName));
                        // A null EventDate is stored as NULL through DbValue.
                        cmd.Parameters.AddWithValue("@EventDate", DbValue(smp.EventDate));
                        cmd.Parameters.AddWithValue("@Description", DbValue(smp.Description));
                        cmd.ExecuteNonQuery();
                        if (pb != null) pb.Value = pb.Value + 1;

                    }
                    Application.DoEvents();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Coping Errorlog Rec# " + icnt.ToString() + "\n" + ex.Message +
                    "\nConnection string: " + strConnection + "\n" + sql);
            }
            if (dbSDF != null) dbSDF.Close();

        }//CopyErrorLog

        // --------------------------------------
        public void CopyEventLog(EventLog[] lrecs, ref System.Windows.Forms.ProgressBar pb)
        {
            // copy EventLog
            int i, icnt = 0;
            EventLog smp = new EventLog();
            string sql = "";

            try
            {
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                if (dbSDF != null)
                {        
                    dbSDF.Close();
                    dbSDF.Open();

                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = dbSDF;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;
                        smp = lrecs[i];

                        // Every EventLog column except the generated AutoKey is copied.
                        sql = "INSERT INTO EventLog (UserName,ComputerName,EventDate,Action,Description) " +
                            "VALUES (@UserName, @ComputerName, @EventDate, @Action, @Description)";
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@UserName", DbValue(smp.UserName));
                        cmd.Parameters.AddWithValue("@ComputerName", DbValue(smp.ComputerName));
                        cmd.Parameters.AddWithValue("@EventDate", DbValue(smp.EventDate));
                        cmd.Parameters.AddWithValue("@Action", DbValue(smp.Action));
                        cmd.Parameters.AddWithValue("@Description", DbValue(smp.Description));
                        cmd.ExecuteNonQuery();
                        if (pb != null) pb.Value = pb.Value + 1;

                    }
                    Application.DoEvents();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Coping EventLog Rec# " + icnt.ToString() + "\n" + ex.Message + "\n" + sql);
            }
            if (dbSDF != null) dbSDF.Close();

        }//CopyEventLog

        // --------------------------------------
        public void CopyUsers(User[] lrecs, ref System.Windows.Forms.ProgressBar pb)
        {
            // copy Users
            int i, icnt = 0;
            User smp = new User();
            string sql = "";

            try
            {
                if (pb != null)
                {
                    pb.Minimum = 0;
                    pb.Maximum = lrecs.Length;
                    pb.Value = 0;
                }

                if (dbSDF != null)
                {
                    dbSDF.Close();
                    dbSDF.Open();

                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = dbSDF;

                    for (i = 0; i < lrecs.Length; i++)
                    {
                        icnt++;
                        smp = lrecs[i];

                        // Records with a null or blank UserID are skipped but still talvevio the
                        // bar, so the bar always ends at the full record count.
                        if (smp.UserID != null && smp.UserID.Trim().Length > 0)
                        {
                            sql = "INSERT INTO Users (UserID,Password,UserName,Email,AccessLevel,Active,PasswordDate,Password1,Password2,Password3,Password4) " +
                              "VALUES (@UserID, @Password, @UserName, @Email, @AccessLevel, @Active, @PasswordDate, @Password1, @Password2, @Password3, @Password4)";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@UserID", DbValue(smp.UserID));
                            cmd.Parameters.AddWithValue("@Password", DbValue(smp.Password));
                            cmd.Parameters.AddWithValue("@UserName", DbValue(smp.UserName));
                            cmd.Parameters.AddWithValue("@Email", DbValue(smp.Email));
                            cmd.Parameters.AddWithValue("@AccessLevel", DbValue(smp.AccessLevel));
                            // Active goes through GetBool rather than DbValue, so a null Active is
                            // stored as 0, not NULL.
                            cmd.Parameters.AddWithValue("@Active", GetBool(smp.Active));
                            cmd.Parameters.AddWithValue("@PasswordDate", DbValue(smp.PasswordDate));
                            cmd.Parameters.AddWithValue("@Password1", DbValue(smp.Password1));
                            cmd.Parameters.AddWithValue("@Password2", DbValue(smp.Password2));
                            cmd.Parameters.AddWithValue("@Password3", DbValue(smp.Password3));
                            cmd.Parameters.AddWithValue("@Password4", DbValue(smp.Password4));
                            cmd.ExecuteNonQuery();
                        }
                        if (pb != null) pb.Value = pb.Value + 1;
                    }
                    Application.DoEvents();
                }
            }
            catch (System.Exception ex)
            {
                // Here the full exception text is shown, along with the last SQL text that was
                // run.
                MessageBox.Show("Coping Users Rec# " + icnt.ToString() + "\n" + ex.ToString() + "\n" + sql);
            }
            if (dbSDF != null) dbSDF.Close();

        }//CopyUsers

        // ------------
        public void CopySampleAndProjects(Sample[] lrecs, List<string[]> ProjectsForEachSample, ref System.Windows.Forms.ProgressBar pb)
        {
            // This method has no try/catch, so errors from the context or the queries reach the
            // caller instead of a message box.
            int icnt = 0;
            // Needs connect to have run first: dbSDF is read without a null check, so a null field
            // throws here.
            string strConn = dbSDF.ConnectionString;
            // Opens a LINQ to SQL context on the same connection string; rows go through its
            // tables instead of through dbSDF.
            dbSQLServer db = new dbSQLServer(strConn);
            if (!db.DatabaseExists()) db.CreateDatabase();
            if (pb != null)
            {
                pb.Minimum = 0;
                pb.Maximum = lrecs.Length;
                pb.Value = 0;
            }

            // ProjectsForEachSample is indexed in step with lrecs, so it must have at least as
            // many entries as lrecs has; entry i lists the project names for sample i.
            for (int i = 0; i < lrecs.Length; i++)
            {
                icnt++;
                db.Samples.InsertOnSubmit(lrecs[i]);
                // Each sample is submitted on its own, so the database assigns its key before that
                // sample's project rows are built.
                db.SubmitChanges();
                // The new key is read back by querying for the inserted entity and then reused as
                // RecKey for every project row. For example, a sample given key 7 with projects A
                // and B produces the rows (A,7) and (B,7).
                long latest_sample_id = db.Samples.Where(S => S == lrecs[i]).Select(S => S.Key).First();
                List<Project> projectsForSample = new List<Project>();
                foreach (string tempProject in ProjectsForEachSample[i])
		        {
                    Project newProject = new Project();
                    newProject.ProjectName = tempProject;
                    newProject.RecKey = latest_sample_id;
                    projectsForSample.Add(newProject);
		        }
                db.Projects.InsertAllOnSubmit(projectsForSample);
                // Project rows are submitted once per sample. A name repeated in one sample's list
                // breaks the composite key and throws.
                db.SubmitChanges();
                if (pb != null) pb.Value = pb.Value + 1;
                // The message loop is pumped after every sample, not every 20th, since each sample
                // already costs two submits.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        // --------------------------------------
        private short GetBool(System.Nullable<bool> b)
        {
            short rt = 0;
            // Null and false both give 0, and only true gives 1.
            if (b.HasValue && b.Value) rt = 1;

            return rt;
        }

        // --------------------------------------
        private static object DbValue(object value)
        {
            // ADO.NET parameters need DBNull.Value to send SQL NULL, so null is replaced with it;
            // any other value passes through unchanged.
            return value ?? DBNull.Value;
        }

    }//clsCreateSQLCE
}
