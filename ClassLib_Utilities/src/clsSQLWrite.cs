/*
 * Copies arrays or sequences of sample, project, DNA library, error log, sample type, event log,
 * user and configuration records into the database reached through one dbSQLServer context. Each
 * record type has a pair of Write overloads: one inserts, and the other, which takes a source
 * dbSQLServer, calls it and then refreshes the same objects in that source context. Inserting
 * returns false without a message when the input is null or the target database is missing, and
 * shows any exception in a message box instead of throwing. Without a progress bar the records go
 * in one batch submit; with one, each record is submitted alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public class clsSQLWrite
    {
        /// <summary>
        /// Target context used by every query, insert and submit below; when it comes from the
        /// second constructor it is the caller's own object, shared with them.
        /// </summary>
        private dbSQLServer _dbSQL;
        private string _dbConnection = string.Empty;

        /// <summary>
        /// Builds a context of its own from the connection string.
        /// </summary>
        public clsSQLWrite(string ConnectionString)
        {
            _dbConnection = ConnectionString;
            _dbSQL = new dbSQLServer(ConnectionString);
        }

        /// <summary>
        /// Reuses the caller's context, so inserts made here go through the same change tracking
        /// and connection as the caller's own work.
        /// </summary>
        public clsSQLWrite(dbSQLServer dbSQL)
        {
            _dbConnection = dbSQL.Connection.ConnectionString;
            _dbSQL = dbSQL;
        }

        public bool IsDbExists()
        {
            return _dbSQL.DatabaseExists();
        }

        /// <summary>
        /// Creates the database only when it is missing. The result comes from a fresh existence
        /// check, so it is true when the database already existed and false when creation failed.
        /// </summary>
        public bool CreateDb()
        {
            try
            {
                if (!_dbSQL.DatabaseExists())
                {
                    _dbSQL.CreateDatabase();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CreateDb Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return this.IsDbExists();
        }

        /// <summary>
        /// Inserts through the target, then refreshes the same objects in the source context with
        /// OverwriteCurrentValues, which reloads their values from the source database. The refresh
        /// runs even after a failed insert, and a failed refresh makes the result false even when
        /// the insert succeeded.
        /// </summary>
        public bool Write(Sample[] Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Samples Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// With a progress bar each record is committed by its own SubmitChanges, so an exception
        /// partway leaves the earlier records stored while the method still returns false.
        /// </summary>
        public bool Write(Sample[] Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        if (pb == null)
                        {
                            // Without a bar, one SubmitChanges covers the whole array.
                            _dbSQL.Samples.InsertAllOnSubmit(Records);
                            _dbSQL.SubmitChanges();
                            Application.DoEvents();
                        }
                        else
                        {
                            // The range equals the record count, so the bar reaches Maximum
                            // exactly on the last record.
                            pb.Minimum = 0;
                            pb.Maximum = Records.Length;
                            pb.Value = 0;
                            foreach (var r in Records)
                            {
                                _dbSQL.Samples.InsertOnSubmit(r);
                                _dbSQL.SubmitChanges();
                                pb.Value++;
                                // Pumps pending window messages a hundred times per record so the
                                // bar repaints; this also lets user input run while the loop is
                                // still inside this method.
                                for (int i = 0; i < 100; i++)
                                    Application.DoEvents();
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write Samples Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Same write-then-refresh pattern, for samples paired with their project names.
        /// </summary>
        public bool Write(Sample[] Records, List<string[]> Projects, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, Projects, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Samples Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Projects[i] lists the project names for Records[i]. For example, three samples with
        /// project lists {"A","B"}, {} and {"C"} produce three sample rows and three project rows,
        /// and the second sample gets none.
        /// </summary>
        public bool Write(Sample[] Records, List<string[]> Projects, ref ProgressBar pb)
        {
            bool Result = false;
            List<Project> Proj = new List<Project>();

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        // Checked before any insert, so a length mismatch writes nothing; the
                        // thrown exception is caught below and shown like any other failure.
                        if (Records.Length != Projects.Count)
                        {
                            throw new Exception("Record list and Project list must be of same length");
                        }
                        int index = 0;
                        if (pb != null)
                        {
                            pb.Minimum = 0;
                            pb.Maximum = Records.Length;
                            pb.Value = 0;
                        }
                        foreach (Sample rec in Records)
                        {
                            // Each sample must be submitted alone because its Key is read back
                            // next and the project rows need it.
                            _dbSQL.Samples.InsertOnSubmit(rec);
                            _dbSQL.SubmitChanges();

                            // Reads the stored sample's Key back from the database; it becomes
                            // RecKey of every project row for this sample.
                            long rKey = this._dbSQL.Samples.Where(S => S == rec).Select(S => S.Key).First();
                            // Proj is reused for every sample, so it is cleared to hold only this
                            // sample's projects.
                            Proj.Clear();

                            // index talvevios in step with the foreach over Records, pairing each
                            // sample with its project list.
                            foreach (var str in Projects[index++])
                            {
                                Project d = new Project();
                                d.ProjectName = str;
                                d.RecKey = rKey;
                                Proj.Add(d);
                            }
                            // A sample with an empty project list skips the extra submit.
                            if (Proj.Count > 0)
                            {
                                _dbSQL.Projects.InsertAllOnSubmit(Proj);
                                _dbSQL.SubmitChanges();
                            }
                            if (pb != null)
                                pb.Value++;

                            // Messages are pumped here even when no progress bar was given.
                            for (int i = 0; i < 100; i++)
                                Application.DoEvents();
                        }

                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write Samples Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }

        public bool Write(Project[] Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Projects Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Inserts only the projects that are not already in the table, judged by Project's
        /// equality against every loaded row. Returns true also when all records were already
        /// present and nothing was inserted.
        /// </summary>
        public bool Write(Project[] Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        // Filters a separate list, so removing known projects leaves the caller's
                        // array unchanged.
                        List<Project> temp = Records.ToList();
                        // Loads the whole Projects table into memory once for the comparisons
                        // below.
                        Project[] chk = (from Project in _dbSQL.Projects
                                         select Project).ToArray();
                        if (chk != null)
                        {
                            // Walks backwards so RemoveAt never shifts an index still to be
                            // visited; with three items, removing index 2 and then index 0 leaves
                            // the middle one in place.
                            for (int i = temp.Count - 1; i >= 0; i--)
                            {
                                if (chk.Contains(temp[i]))
                                {
                                    temp.RemoveAt(i);
                                }
                            }
                        }
                        if (temp.Count > 0)
                        {
                            if (pb == null)
                            {
                                _dbSQL.Projects.InsertAllOnSubmit(temp);
                                _dbSQL.SubmitChanges();
                                Application.DoEvents();
                            }
                            else
                            {
                                pb.Minimum = 0;
                                // The range is the filtered count, not the input length.
                                pb.Maximum = temp.Count;
                                pb.Value = 0;
                                foreach (var r in temp)
                                {
                                    _dbSQL.Projects.InsertOnSubmit(r);
                                    _dbSQL.SubmitChanges();
                                    pb.Value++;
                                    Application.DoEvents();
                                }
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write Projects Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }

        public bool Write(DNALib[] Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Libraries Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        public bool Write(DNALib[] Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                // CopyTo copies only the references: the array handed to the context is new, but
                // it holds the caller's own DNALib objects.
                DNALib[] DNA = new DNALib[Records.Length];
                Records.CopyTo(DNA, 0);

                if (this.IsDbExists())
                {
                    try
                    {
                        if (pb == null)
                        {
                            _dbSQL.DNALibs.InsertAllOnSubmit(DNA);
                            _dbSQL.SubmitChanges();
                            Application.DoEvents();
                        }
                        else
                        {
                            pb.Minimum = 0;
                            pb.Maximum = DNA.Length;
                            pb.Value = 0;
                            foreach (DNALib r in DNA)
                            {
                                _dbSQL.DNALibs.InsertOnSubmit(r);
                                _dbSQL.SubmitChanges();
                                pb.Value++;
                                for (int i = 0; i < 100; i++)
                                    Application.DoEvents();
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write Libraries Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Same write-then-refresh pattern; the inserting overload it calls is private, so this is
        /// the only public way to write error logs.
        /// </summary>
        public bool Write(IEnumerable<ErrorLog> Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write EventLog Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Takes any sequence, so the count is not known up front; with a bar the value cycles
        /// between 0 and 100 instead of showing completion.
        /// </summary>
        private bool Write(IEnumerable<ErrorLog> Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        if (pb == null)
                        {
                            _dbSQL.ErrorLogs.InsertAllOnSubmit(Records);
                            _dbSQL.SubmitChanges();
                            Application.DoEvents();
                        }
                        else
                        {
                            pb.Minimum = 0;
                            pb.Maximum = 100;
                            pb.Value = 0;
                            foreach (var r in Records)
                            {
                                _dbSQL.ErrorLogs.InsertOnSubmit(r);
                                _dbSQL.SubmitChanges();
                                // The value climbs to 100 and the next record resets it to 0, so
                                // 150 records leave the bar at 49.
                                if (pb.Value < 100)
                                {
                                    pb.Value++;
                                }
                                else
                                {
                                    pb.Value = 0;
                                }
                                Application.DoEvents();
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write ErrorLog Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }

        public bool Write(IEnumerable<SampleType> Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write SampleTypes Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// With a progress bar a record is inserted only when SampType does not already contain it,
        /// and only inserted records move the bar.
        /// </summary>
        public bool Write(IEnumerable<SampleType> Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        // Deferred query over the table: every Contains call below enumerates it
                        // again, so it compares against the rows as they stand at that moment,
                        // including ones inserted earlier in this loop.
                        IEnumerable<SampleType> SampType = (from SampleType in this._dbSQL.SampleTypes select SampleType);

                        if (pb == null)
                        {
                            _dbSQL.SampleTypes.InsertAllOnSubmit(Records);
                            _dbSQL.SubmitChanges();
                            Application.DoEvents();
                        }
                        else
                        {
                            pb.Minimum = 0;
                            pb.Maximum = 100;
                            pb.Value = 0;
                            foreach (SampleType r in Records)
                            {
                                if (!SampType.Contains(r))
                                {
                                    _dbSQL.SampleTypes.InsertOnSubmit(r);
                                    _dbSQL.SubmitChanges();
                                    // Wraps to 0 after reaching Maximum, as in the error-log
                                    // writer.
                                    if(pb.Value < pb.Maximum)
                                        pb.Value++;
                                    else
                                        pb.Value = 0;
                                }
                                Application.DoEvents();
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write SampleTypes Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }

        public bool Write(EventLog[] Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write EventLog Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Same shape as the Sample writer: one batch submit without a bar, per-record submits with
        /// it.
        /// </summary>
        public bool Write(EventLog[] Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        if (pb == null)
                        {
                            _dbSQL.EventLogs.InsertAllOnSubmit(Records);
                            _dbSQL.SubmitChanges();
                            Application.DoEvents();
                        }
                        else
                        {
                            pb.Minimum = 0;
                            pb.Maximum = Records.Length;
                            pb.Value = 0;
                            foreach (EventLog r in Records)
                            {
                                _dbSQL.EventLogs.InsertOnSubmit(r);
                                _dbSQL.SubmitChanges();
                                pb.Value++;
                                Application.DoEvents();
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write EventLog Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }

        public bool Write(User[] Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Users Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Closes the context's connection afterwards whenever the database exists, whatever the
        /// outcome of the insert.
        /// </summary>
        public bool Write(User[] Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        if (pb == null)
                        {
                            _dbSQL.Users.InsertAllOnSubmit(Records);
                            _dbSQL.SubmitChanges();
                            Application.DoEvents();
                        }
                        else
                        {
                            pb.Minimum = 0;
                            pb.Maximum = Records.Length;
                            pb.Value = 0;
                            foreach (User r in Records)
                            {
                                _dbSQL.Users.InsertOnSubmit(r);
                                _dbSQL.SubmitChanges();
                                pb.Value++;
                                Application.DoEvents();
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write Users Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Runs after the catch, so it also follows a failed insert; with a shared
                    // context this closes the caller's connection too.
                    _dbSQL.Connection.Close();
                }
            }
            return Result;
        }

        public bool Write(ParamsConfig[] Records, ref ProgressBar pb, dbSQLServer dbSQLFrom)
        {
            bool Result = this.Write(Records, ref pb);

            try
            {
                dbSQLFrom.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Configuration Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Updates or inserts configuration rows by name. A record whose trimmed ParamName matches
        /// an existing row overwrites that row's value and type, and the rest are inserted; for
        /// example, input A and B against a table holding " A " updates that row and inserts B.
        /// </summary>
        public bool Write(ParamsConfig[] Records, ref ProgressBar pb)
        {
            bool Result = false;

            if (Records != null)
            {
                if (this.IsDbExists())
                {
                    try
                    {
                        List<ParamsConfig> temp = Records.ToList();
                        List<ParamsConfig> chk = (from ParamsConfig in _dbSQL.ParamsConfigs
                                         select ParamsConfig).ToList();
                        if (chk != null)
                        {
                            for (int i = temp.Count - 1; i >= 0; i--)
                            {
                                for (int j = 0; j < chk.Count; j++)
                                {
                                    // Both names are trimmed before comparing, so padding stored
                                    // in the column still matches.
                                    if (chk[j].ParamName.Trim() == temp[i].ParamName.Trim())
                                    {
                                        // The loaded row is a tracked entity, so changing it and
                                        // calling SubmitChanges stores an update; only the value
                                        // is trimmed.
                                        chk[j].txtValue = temp[i].txtValue.Trim();
                                        chk[j].type = temp[i].type;
                                        _dbSQL.SubmitChanges();
                                        // Removing the matched record keeps it out of the insert
                                        // step, and break stops at the first matching row.
                                        temp.RemoveAt(i);
                                        break;
                                    }
                                }
                            }
                        }
                        if (temp.Count > 0)
                        {
                            if (pb == null)
                            {
                                _dbSQL.ParamsConfigs.InsertAllOnSubmit(temp);
                                _dbSQL.SubmitChanges();
                                Application.DoEvents();
                            }
                            else
                            {
                                pb.Minimum = 0;
                                pb.Maximum = temp.Count;
                                pb.Value = 0;
                                foreach (ParamsConfig r in temp)
                                {
                                    _dbSQL.ParamsConfigs.InsertOnSubmit(r);
                                    _dbSQL.SubmitChanges();
                                    pb.Value++;
                                    Application.DoEvents();
                                }
                            }
                        }
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Write Configuration Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return Result;
        }
    }
}
