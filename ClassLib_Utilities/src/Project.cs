/*
 * Maps one row of the Project table for LINQ to SQL. The project name and a record number together
 * form the key. Each setter ignores a value equal to the stored one. Otherwise it raises
 * PropertyChanging, stores the value and raises PropertyChanged, so a DataContext tracking the
 * object can snapshot the old row and queue an update on SubmitChanges.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;

namespace ClassLib_Utilities
{
    using System.Data.Linq.Mapping;
    using System.Data.Linq;

    /// <summary>
    /// No Name is given, so the attribute maps the class to a table named Project, after the class.
    /// </summary>
    [Table]
    public class Project : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// An empty property name conventionally means the whole object is changing; one static
        /// instance is reused, so no allocation happens on each set.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _ProjectName;

        private long _RecKey;

        public Project()
        {
        }

        /// <summary>
        /// AutoSync.Always makes the DataContext reread this column, and RecKey, after every insert
        /// and update. NChar(40) is fixed-width, so a name read back comes padded with spaces to 40
        /// characters.
        /// </summary>
        [Column(Storage = "_ProjectName", AutoSync = AutoSync.Always, DbType = "NChar(40) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string ProjectName
        {
            get
            {
                return this._ProjectName;
            }
            set
            {
                if ((this._ProjectName != value))
                {
                    this.SendPropertyChanging();
                    this._ProjectName = value;
                    this.SendPropertyChanged("ProjectName");
                }
            }
        }

        [Column(Storage = "_RecKey", AutoSync = AutoSync.Always, DbType = "BigInt NOT NULL", IsPrimaryKey = true)]
        public long RecKey
        {
            get
            {
                return this._RecKey;
            }
            set
            {
                if ((this._RecKey != value))
                {
                    this.SendPropertyChanging();
                    this._RecKey = value;
                    this.SendPropertyChanged("RecKey");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs before the field is written, so a listener still sees the old value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
