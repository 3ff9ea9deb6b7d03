/*
 * Keeps user-defined sample groups as rows in the Projects table, one row per group name and
 * sample key, and answers key lookups both for those groups and for three built-in groups computed
 * from the Samples table. All members are static and share one data context, so every query and
 * SubmitChanges call goes through the same db instance and its change tracking. Key lookups first
 * purge Projects rows whose sample key no longer exists in Samples. They then either run a
 * built-in query or match the name against Projects. Create, append and delete refuse the built-in
 * names, and nearly every method catches its own exceptions, shows a message box and returns false
 * or an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;



namespace ClassLib_Utilities
{
    public class clsProjectTable
    {

        // This class contains and manipulates a project list in the m_database.
        // The project list is maintained in the m_database.  Besides the user projects
        // there are default projects ("All Samples", "Last Week", "Last Run") that are
        // derived from the samples table.
 
        public const string DefaultProjectSection = "DefaultProject";
        public const string DefaultProjectKey = "ProjectName";
        public const string ProjectAllSamples = "All Samples";
        public const string ProjectLastWeek = "Last Week";
        public const string ProjectLastRun = "Last Run";

        /// <summary>
        /// The order here is the order in which GetProjectNames(true) puts the built-in names at
        /// the front of its list; the write methods compare trimmed names against it to refuse
        /// changes to built-in groups.
        /// </summary>
        public static readonly List<string> DefaultProjects = new List<string> {ProjectAllSamples, ProjectLastWeek, ProjectLastRun };

        public const char DefaultProjectSplitChar = '$';

        /// <summary>
        /// Shared by every static method and read once when the type is first used, so all callers
        /// work against one context until DataContext is set.
        /// </summary>
        private static dbSQLServer db = CurrentUser.dbDatabase;
 
        public static dbSQLServer DataContext
        {
            get
            {
                return db;
            }
            set
            {
                // A context whose database does not exist is ignored without notice, so the old
                // context stays in use and no exception reaches the caller.
                if (value.DatabaseExists())
                    db = value;
            }
        }

        //*************************************************************************************
        #region GetKeys and GetFirstKey

        public static bool GetKeys(List<string> ProjectNames, out List<long> ProjectKeys, bool OutDistinctKeys, bool OutSortedKeys)
        {
            // Collects the keys of every named group in turn; a name that yields no keys or fails
            // is skipped, and the result is true only when at least one key was found overall.
            bool ReturnCode = false;
            ProjectKeys = new List<long>();

            try
            {
                CheckProjectSanity();   // check that there are no keys in the projects table that are not in the samples table
                // Each per-name GetKeys call below repeats the purge, so it runs once here and
                // once more for every name.
                foreach (string ProjectName in ProjectNames)
                {
                    List<long> Keys;
                    if (GetKeys(ProjectName, out Keys))
                        ProjectKeys.AddRange(Keys);
                }
                // Example: groups A {3,7} and B {7,9} give 3,7,7,9; with OutDistinctKeys this
                // becomes 3,7,9, and OutSortedKeys only orders what remains.
                if(OutDistinctKeys)
                    ProjectKeys = ProjectKeys.Distinct().ToList();
                if (OutSortedKeys)
                    ProjectKeys.Sort();
                if (ProjectKeys.Count > 0)
                    ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ProjectTable Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool GetFirstKey(List<string> ProjectNames, out long FirstKey, bool CheckSanity)
        {

            // Returns the smallest of the groups' first keys; FirstKey stays 0 and the result
            // false when no name yields one.
            bool ReturnCode = false;
            FirstKey = 0;

            try
            {
                List<long> FirstKeys = new List<long>();
                foreach (string ProjectName in ProjectNames)
                {
                    long mKey;
                    // CheckSanity is passed through unchanged, so with true the purge runs once
                    // for every name in the list.
                    if (GetFirstKey(ProjectName, out mKey, CheckSanity))
                        FirstKeys.Add(mKey);
                }
                if (FirstKeys.Count > 0)
                {
                    // Example: first keys 7 from A and 3 from B sort to 3,7, so FirstKey is 3.
                    FirstKeys.Sort();
                    FirstKey = FirstKeys[0];
                    ReturnCode = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetFirstKey Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);

        }

        public static bool GetKeys(string ProjectName, out List<long> ProjectKeys)
        {
            // Built-in names are resolved from the Samples table and never from Projects rows; any
            // other name is matched against stored group rows.
            bool ReturnCode = false;
            ProjectKeys = new List<long>();

            try
            {
                CheckProjectSanity();   // check that there are no keys in the projects table that are not in the samples table

                if (DefaultProjects.Contains<string>(ProjectName))
                {
                    switch (ProjectName)
                    {
                        case (ProjectAllSamples):
                            ReturnCode = GetProjectAllSamplesKeys(out ProjectKeys);
                            break;
                        case (ProjectLastWeek):
                            ReturnCode = GetProjectLastWeekKeys(out ProjectKeys);
                            break;
                        case (ProjectLastRun):
                            ReturnCode = GetProjectLastRunKeys(out ProjectKeys);
                            break;
                        default:
            			    break;
                    }
                }
                else
                {
                    // The stored name is trimmed before comparing but ProjectName is compared as
                    // given, so an argument with a leading space matches no group. No ordering is
                    // applied, so callers that need sorted keys sort them themselves.
                    ProjectKeys = (from Project in db.Projects
                                   where Project.ProjectName.Trim() == ProjectName
                                   select Project.RecKey).ToList<long>();
                    if (ProjectKeys.Count > 0)
                        ReturnCode = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ProjectTable Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool GetFirstKey(string ProjectName, out long FirstKey, bool CheckSanity)
        {

            bool ReturnCode = false;
            FirstKey = 0;

            try
            {
                // With false the purge is skipped, so the key returned may belong to a Projects
                // row whose sample no longer exists.
                if (CheckSanity)
                    CheckProjectSanity(); // check that there are no keys in the projects table that are not in the samples table

                if (DefaultProjects.Contains<string>(ProjectName))
                {
                    switch (ProjectName)
                    {
                        case (ProjectAllSamples):
                            ReturnCode = GetFirstProjectAllSamplesKeys(out FirstKey);
                            break;
                        case (ProjectLastWeek):
                            ReturnCode = GetFirstProjectLastWeekKeys(out FirstKey);
                            break;
                        case (ProjectLastRun):
                            ReturnCode = GetFirstProjectLastRunKeys(out FirstKey);
                            break;
                        default:
            			    break;
                    }
                }
                else
                {
                    // Ordering by RecKey makes element 0 the smallest key in the group; the whole
                    // matching column is fetched before element 0 is taken.
                    List<long> FirstKeys = (from Project in db.Projects
                                   orderby Project.RecKey
                                   where Project.ProjectName.Trim() == ProjectName
                                   select Project.RecKey).ToList<long>();
                    if (FirstKeys.Count > 0)
                    {
                        FirstKey = FirstKeys[0];
                        ReturnCode = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetFirstKey Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        /// Default Project Functions
        //-------------------------------------------------------------------------

        public static bool GetProjectAllSamplesKeys(out List<long> ProjectKeys)
        {
            bool ReturnCode = false;
            ProjectKeys = new List<long>();

            try
            {
                // All Samples is every key in Samples in ascending order; an empty table gives
                // false.
                ProjectKeys = (from Sample in db.Samples
                               orderby Sample.Key
                               select Sample.Key).ToList();
                if (ProjectKeys.Count > 0)
                    ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetProjectAllSamplesKeys Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool GetFirstProjectAllSamplesKeys(out long FirstKey)
        {
            bool ReturnCode = false;
            FirstKey = 0;

            try
            {
                List<long> FirstKeys = (from Sample in db.Samples
                                        orderby Sample.Key
                                        select Sample.Key).ToList();
                if (FirstKeys.Count > 0)
                    FirstKey = FirstKeys.First();
                // A first key of 0 is treated as no result, so a table whose smallest key is 0
                // reports false even though it has rows.
                if (FirstKey != 0)
                    ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetFirstProjectAllSamplesKeys Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        //-------------------------------------------------------------------------
        public static bool GetProjectLastWeekKeys(out List<long> ProjectKeys)
        {
            bool ReturnCode = false;
            // The window is measured from the local clock at call time and the comparison is
            // strict, so a sample run exactly seven days before now is left out. Rows with a null
            // rundate never pass the comparison in SQL.
            DateTime WeekAgo = (DateTime.Now).AddDays(-7);
            ProjectKeys = new List<long>();

            try
            {
                ProjectKeys = (from Sample in db.Samples
                               where Sample.rundate > WeekAgo
                               orderby Sample.Key
                               select Sample.Key).ToList();
                if (ProjectKeys.Count > 0)
                    ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetProjectLastWeekKeys Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool GetFirstProjectLastWeekKeys(out long FirstKey)
        {
            bool ReturnCode = false;
            DateTime WeekAgo = (DateTime.Now).AddDays(-7);
            FirstKey = 0;

            try
            {
                // FirstOrDefault yields 0 when no sample ran in the window, and the check below
                // turns that 0 into false.
                FirstKey = (from Sample in db.Samples
                            where Sample.rundate > WeekAgo
                            orderby Sample.Key
                            select Sample.Key).FirstOrDefault();
                if (FirstKey != 0)
                    ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetFirstProjectLastWeekKeys Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        //-------------------------------------------------------------------------
        public static bool GetProjectLastRunKeys(out List<long> ProjectKeys)
        {
            bool ReturnCode = false;
            ProjectKeys = new List<long>();

            try
            {
                // This query returns every distinct run date in the database
                DateTime?[] RunDates = (from Sample in db.Samples
                                        orderby Sample.rundate
                                        select Sample.rundate).Distinct().OrderBy(d => d).ToArray();
                if (RunDates.Length > 0)
                {
                    // The last entry of RunDates is taken as the latest run date; if that entry is
                    // null, no keys are fetched and the result stays false.
                    DateTime? LastRunDate = RunDates[RunDates.Length - 1];
                    if (LastRunDate != null)
                    {
                        // Every sample whose rundate equals that exact value, date and time
                        // together, belongs to the last run.
                        ProjectKeys = (from Sample in db.Samples
                                       where Sample.rundate == LastRunDate
                                       orderby Sample.Key
                                       select Sample.Key).ToList();
                    }
                    if (ProjectKeys.Count > 0)
                        ReturnCode = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetProjectLastRunKeys Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool GetFirstProjectLastRunKeys(out long FirstKey)
        {
            bool ReturnCode = false;
            FirstKey = 0;

            try
            {
                // This query returns every distinct run date in the database
                DateTime?[] RunDates = (from Sample in db.Samples
                                        orderby Sample.rundate
                                        select Sample.rundate).Distinct().OrderBy(d => d).ToArray();
                if (RunDates.Length > 0)
                {
                    DateTime? LastRunDate = RunDates[RunDates.Length - 1];
                    if (LastRunDate != null)
                    {
                        // First cannot run out here, because LastRunDate was itself read from a
                        // sample row; a key of 0 still yields false below.
                        FirstKey = (from Sample in db.Samples
                                    where Sample.rundate == LastRunDate
                                    orderby Sample.Key
                                    select Sample.Key).First();
                    }
                    if (FirstKey != 0)
                        ReturnCode = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetFirstProjectLastRunKeys Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        #endregion




        #region GetProjects And Records

        public static List<string> GetProjectNames(bool IncludeDefaults)
        {
            List<string> ProjectNames = new List<string>();

            try
            {
                // Trimmed names are fetched in SQL and then made distinct in memory, so 'Batch'
                // and 'Batch ' stored on different rows appear once.
                ProjectNames = (from Proj in (from Project in db.Projects
                                              orderby Project.ProjectName.Trim()
                                              select Project.ProjectName.Trim()).ToArray()
                                select Proj).Distinct().ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetProjects Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Because this is in finally, the built-in names are added even when the query
                // fails, and the list then holds only them; they go in front in DefaultProjects
                // order.
                if (IncludeDefaults)
                    ProjectNames.InsertRange(0, DefaultProjects);
            }

            return (ProjectNames);
        }

        public static List<string> GetProjectNames(long SampleRecordKey, bool IncludeDefaults)
        {
            List<string> ProjectNames = new List<string>();

            try
            {
                // Lists only the user groups that contain this sample key, trimmed and without
                // repeats.
                ProjectNames = (from Proj in (from Project in db.Projects
                                              where Project.RecKey == SampleRecordKey
                                              orderby Project.ProjectName.Trim()
                                              select Project.ProjectName.Trim()).ToArray()
                                select Proj).Distinct().ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetProjects Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (IncludeDefaults)    // add default project names back in if the including defaults
                {
                    // Each Insert goes to position 0, so the final order is All Samples, Last Run,
                    // Last Week. A sample from the latest run three days ago gets all three in
                    // front of its user groups, and All Samples is added for any key, even one
                    // with no sample row.
                    if (IsSampleLastWeek(SampleRecordKey))
                        ProjectNames.Insert(0, ProjectLastWeek);
                    if (IsSampleLastRun(SampleRecordKey))
                        ProjectNames.Insert(0, ProjectLastRun);
                    ProjectNames.Insert(0, ProjectAllSamples);
                }
            }

            return (ProjectNames);
        }

        public static bool GetProjectRecords(string ProjectName, out List<Project> Records)
        {
            bool ReturnCode = false;
            Records = new List<Project>();

            try
            {
                // Unlike GetKeys, both sides are trimmed here, so leading and trailing spaces in
                // ProjectName are ignored.
                Records = (from Project in db.Projects
                           where Project.ProjectName.Trim() == ProjectName.Trim()
                           select Project).ToList();
                if (Records.Count > 0)
                    ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetProjectRecords Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool GetProjectRecords(long SampleRecordKey, out List<Project> Records)
        {
            bool ReturnCode = false;
            Records = new List<Project>();

            try
            {
                // Returns every Projects row that holds this sample key, one row per group
                // containing it.
                Records = (from Project in db.Projects
                           where Project.RecKey == SampleRecordKey
                           select Project).ToList();
                if (Records.Count > 0)
                    ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetProjectRecords Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        #endregion




        #region Create and Delete Project

        public static bool CreateProject(string ProjectName, List<long> RecordKeys)
        {
            // Returns true only when the insert was submitted. Refusing a built-in name,
            // cancelling the dialog, or a failed delete or key lookup all give false.
            bool ReturnCode = false;
            bool CanCreate = true;

            List<long> ExistingKeys = new List<long>();
            List<Project> ProjectArray = new List<Project>();

            // cannot create a project with the same name as one of the default project names
            if (DefaultProjects.Contains(ProjectName.Trim()))
            {
                MessageBox.Show(ProjectName + " exists and is a default project.\nCannot create another project with same name.\nSelect a diferent name for your project.",
                        "CreateProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else {
                try
                {
                    // ProjectExists trims the name and also counts built-in names, but those were
                    // already turned away above.
                    if (ProjectExists(ProjectName))
                    {
                        DialogResult response = MessageBox.Show("Project '" + ProjectName + "' exists in database\nDo you wish to replace project?" +
                            "\n\nClick 'Yes' to Replace\nClick 'No' to Append\nClick 'Cancel' to exit",
                            "CreateProject Error:", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                        // Yes clears the group and then inserts all keys, No keeps the group and
                        // inserts only the keys it lacks, and Cancel changes nothing. Example: a
                        // group holds 3,7 and RecordKeys is 7,9; Yes leaves 7,9, while No leaves
                        // 3,7,9.
                        switch (response)
                        {
                            case DialogResult.Yes:  // delete the project if it already exists
                                if (!DeleteProject(ProjectName))
                                    CanCreate = false;
                                break;
                            case DialogResult.No:   // get the keys that are already in the project to prevent duplicate entries
                                // GetKeys also runs the purge, so keys of vanished samples are
                                // dropped before the comparison.
                                if (!GetKeys(ProjectName, out ExistingKeys))
                                    CanCreate = false;
                                break;
                            case DialogResult.Cancel:   // do not create or alter the project
                                CanCreate = false;
                                break;
                            default:
                                CanCreate = false;
                                break;
                        }
                    }

                    if (CanCreate)
                    {
                        foreach (long RecKey in RecordKeys)
                        {
                            if (!ExistingKeys.Contains(RecKey))
                            {
                                Project NewProject = new Project();
                                // Names are stored trimmed, matching the trimmed stored-name
                                // comparisons used by every lookup.
                                NewProject.ProjectName = ProjectName.Trim();
                                NewProject.RecKey = RecKey;
                                ProjectArray.Add(NewProject);
                            }
                        }
                        db.Projects.InsertAllOnSubmit(ProjectArray);
                        // Any exception from this submit goes to the catch below before ReturnCode
                        // is set, so the result stays false. After a Yes, the old rows were
                        // already removed by DeleteProject's own submit.
                        db.SubmitChanges(ConflictMode.ContinueOnConflict);
                        db.Connection.Close();
                        ReturnCode = true;
                        ProjectArray = (from Project in db.Projects
                                        where Project.ProjectName.Trim() == ProjectName.Trim()
                                        select Project).ToList();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "CreateProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return (ReturnCode);
        }

        public static bool DeleteProject(string ProjectName)
        {
            bool ReturnCode = false;

            // cannot delete one of the defult projects
            if (DefaultProjects.Contains(ProjectName.Trim()))
            {
                MessageBox.Show("Cannot delete default project",
                        "DeleteProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    // All rows carrying the group name are removed in one submit; a name with no
                    // rows still returns true.
                    List<Project> Project2Delete = (from Project in db.Projects
                                                    where Project.ProjectName.Trim() == ProjectName.Trim()
                                                    select Project).ToList();
                    foreach (Project RowToDelete in Project2Delete)
                        db.Projects.DeleteOnSubmit(RowToDelete);
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                    db.Connection.Close();
                    ReturnCode = true;
                    List<Project> TestList = (from Project in db.Projects
                                                    where Project.ProjectName.Trim() == ProjectName.Trim()
                                                    select Project).ToList();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "DeleteProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return (ReturnCode);
        }

        public static bool DeleteProject(long SampleKey)
        {
            bool ReturnCode = false;

            try
            {
                // Removes this sample key from every user group at once, and built-in groups are
                // untouched because they have no rows; a key in no group still returns true.
                List<Project> Project2Delete = (from Project in db.Projects
                                                where Project.RecKey == SampleKey
                                                select Project).ToList();
                foreach (Project RowToDelete in Project2Delete)
                    db.Projects.DeleteOnSubmit(RowToDelete);
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                ReturnCode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DeleteProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        #endregion




        #region Add and Delete From Project

        public static bool AddToProject(string ProjectName, List<long> ProjectKeys)
        {
            bool ReturnCode = false;

            List<Project> AppendArray = new List<Project>();
            List<long> ExistingKeys = new List<long>();

            // cannot add to one of the defult projects
            if (DefaultProjects.Contains(ProjectName.Trim()))
            {
                MessageBox.Show("Cannot add to default project",
                        "AddToProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    // The return value is ignored. A group that does not exist yet yields an empty
                    // list, so every key is added and the group is created by this call; GetKeys
                    // also purges stale rows first.
                    GetKeys(ProjectName, out ExistingKeys);
                    foreach (long ProjectKey in ProjectKeys)    // for data integrity, do not add any keys already in the project
                    {
                        // Example: a group holds 3,7 and ProjectKeys is 7,9; only a row for 9 is
                        // built.
                        if (!ExistingKeys.Contains(ProjectKey))
                        {
                            Project Project = new Project();
                            Project.ProjectName = ProjectName.Trim();
                            Project.RecKey = ProjectKey;
                            AppendArray.Add(Project);
                        }
                    }
                    // With nothing new to add no submit is made, and the call still returns true.
                    if (AppendArray.Count > 0)
                    {
                        db.Projects.InsertAllOnSubmit(AppendArray);
                        db.SubmitChanges(ConflictMode.ContinueOnConflict);
                        db.Connection.Close();
                    }
                    ReturnCode = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "AddToProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return (ReturnCode);
        }

        public static bool DeleteFromProject(string ProjectName, List<long> ProjectKeys)
        {
            bool ReturnCode = false;

            // cannot delete from one of the defult projects
            if (DefaultProjects.Contains(ProjectName.Trim()))
            {
                MessageBox.Show("Cannot delete from default project",
                        "DeleteFromProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // ProjectKeys.Contains becomes a SQL IN list over the given keys. This query runs
                // before the try, so an exception from it reaches the caller instead of the
                // message box, and keys not in the group are skipped without notice.
                List<Project> Project2Delete = (from Project in db.Projects
                                                where Project.ProjectName.Trim() == ProjectName.Trim() &&
                                                ProjectKeys.Contains(Project.RecKey ) 
                                                select Project).ToList();
                try
                {
                    foreach (Project RowToDelete in Project2Delete)
                        db.Projects.DeleteOnSubmit(RowToDelete);
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                    db.Connection.Close();
                    ReturnCode = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "DeleteFromProject Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return (ReturnCode);
        }

        #endregion




        #region Existence Tests

        public static bool ProjectExists(string ProjectName)
        {
            // Built-in names count as existing, so this is true for All Samples even when the
            // Samples table is empty.
            return (GetProjectNames(true).Contains(ProjectName.Trim()));
        }

        public static bool ProjectHasKey(string ProjectName, long key)
        {
            bool ReturnCode = false;

            try
            {
                // Uses the per-sample name list with built-ins included, so All Samples always
                // matches, and Last Week and Last Run match only when the sample's run date
                // qualifies.
                ReturnCode = GetProjectNames(key, true).Contains(ProjectName.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ProjectHasKey Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool IsSampleLastWeek(long SampleRecordKey)
        {
            bool ReturnCode = false;

            try
            {
                List<Sample> RecordArray = (from Sample in db.Samples
                                            where Sample.Key == SampleRecordKey
                                            select Sample).ToList();
                // A missing sample gives false. Convert.ToDateTime turns a null rundate into
                // DateTime.MinValue, which never falls inside the last seven days.
                if ((RecordArray != null) && (RecordArray.Count >0))
                {
                    DateTime RecordRundate = Convert.ToDateTime(RecordArray[0].rundate);
                    if (RecordRundate > (DateTime.Now).AddDays(-7))
                        ReturnCode = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "IsSampleLastWeek Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        public static bool IsSampleLastRun(long SampleRecordKey)
        {
            bool ReturnCode = false;

            try
            {
                List<Sample> RecordArray = (from Sample in db.Samples
                                            where Sample.Key == SampleRecordKey
                                            select Sample).ToList();
                // The sample must exist, and its rundate is then compared with the same last entry
                // of distinct run dates that GetProjectLastRunKeys uses, so both agree on which
                // samples belong to the last run.
                if ((RecordArray != null) && (RecordArray.Count > 0))
                {
                    // This query returns every distinct run date in the database, in ascending order
                    DateTime?[] RunDates = (from Sample in db.Samples
                                            orderby Sample.rundate
                                            select Sample.rundate).Distinct().OrderBy(d => d).ToArray();
                    // A null latest date means no sample counts as part of the last run.
                    if ((RunDates.Length > 0) && (RunDates[RunDates.Length - 1] != null))
                    {
                        if (RecordArray[0].rundate == RunDates[RunDates.Length - 1])
                            ReturnCode = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "IsSampleLastRun Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (ReturnCode);
        }

        #endregion





        #region Other

        // helper function to check each key in the projects table against the samples table
        // if the key is not in the samples table then delete the row from the projects table.
        private static void CheckProjectSanity()
        {
            // This query returns every key in the database
            long[] AllKeys = (from Sample in db.Samples
                              orderby Sample.Key
                              select Sample.Key).ToArray();

            // This query returns every distinct key in the projects table
            long[] ProjectKeys = (from Project in db.Projects
                                  orderby Project.RecKey
                                  select Project.RecKey).Distinct().ToArray();

            // make a list of keys that are not in the samples table
            List<long> DeletedKeys = new List<long>();

            // Every sample key is held in memory and each distinct project key is looked up there.
            // Example: sample keys 1,2,4 and project keys 2,3,4 give DeletedKeys 3.
            for (int i = 0; i < ProjectKeys.Length; i++)
            {
                if (!AllKeys.Contains(ProjectKeys[i]))
                    DeletedKeys.Add(ProjectKeys[i]);
            }

            // delete the rows in the projects table that contain the keys not in the sample table
            if (DeletedKeys.Count > 0)
            {
                // This query returns every row of the projects table that contains one of the undefined samples table keys
                Project[] Project2Delete = (from Project in db.Projects
                                            where DeletedKeys.Contains(Project.RecKey)
                                            select Project).ToArray();

                // This queues every row of each stale key across all groups. The plain
                // SubmitChanges uses the default conflict mode and has no catch here, so a failure
                // passes to the calling method's own handler.
                db.Projects.DeleteAllOnSubmit(Project2Delete);
                db.SubmitChanges();
            }
        }

        #endregion







    }
}
