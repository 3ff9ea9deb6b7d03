/*
 * Maps the application's SQL Server database for LINQ to SQL. dbSQLServer is a DataContext whose
 * properties expose eight tables, and ErrorLog, EventLog and ParamsConfig are entity classes bound
 * to columns by attributes. Queries on these tables run only when enumerated, and edits to loaded
 * entities are saved by SubmitChanges on the same context. Each entity setter raises
 * PropertyChanging before and PropertyChanged after storing a new value, which is how the context
 * learns which objects to update. Fixed-width NCHAR columns come back padded with spaces.
 */
using System;
using System.Data;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using System.Data.Linq.SqlClient;

namespace ClassLib_Utilities
{
	//Create Class to Hold the database
	[Database(Name = "Profiler_Test")]
	public class dbSQLServer : DataContext
	{
		/// <summary>
		/// The parameterless form reads its connection string from the project settings, whereas
		/// CurrentUser builds its context from a string.
		/// </summary>
		public dbSQLServer()
			: base(ClassLib_Utilities.Properties.Settings.Default.Profiler_TestConnectionString, mappingSource) { }
		/// <summary>
		/// These forms pass the shared static mappingSource, so every such context reuses one
		/// attribute mapping.
		/// </summary>
		public dbSQLServer(string connection) : base(connection, mappingSource) { }
		public dbSQLServer(IDbConnection connection) : base(connection, mappingSource) { }
		/// <summary>
		/// In these two overloads the parameter named mappingSource hides the static field, so the
		/// caller's mapping is used instead.
		/// </summary>
		public dbSQLServer(string connection, MappingSource mappingSource) : base(connection, mappingSource) { }
		public dbSQLServer(IDbConnection connection, MappingSource mappingSource) : base(connection, mappingSource) { }
		/// <summary>
		/// Each table property returns a query root from GetTable; nothing is read from the
		/// database until it is enumerated.
		/// </summary>
		public Table<ErrorLog> ErrorLogs
		{
			get
			{
				return this.GetTable<ErrorLog>();
			}
		}

		public Table<EventLog> EventLogs
		{
			get
			{
				return this.GetTable<EventLog>();
			}
		}

		public Table<ParamsConfig> ParamsConfigs
		{
			get
			{
				return this.GetTable<ParamsConfig>();
			}
		}

		public Table<Project> Projects
		{
			get
			{
				return this.GetTable<Project>();
			}
		}

		public Table<SampleType> SampleTypes
		{
			get
			{
				return this.GetTable<SampleType>();
			}
		}

		/// <summary>
		/// CurrentUser queries this table for the signed-in user's row and updates it through
		/// SubmitChanges.
		/// </summary>
		public Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}

		public Table<Sample> Samples
		{
			get
			{
				return this.GetTable<Sample>();
			}
		}

		/// <summary>
		/// Maps to the DNALib table that CheckTables probes for PeakData.
		/// </summary>
		public Table<DNALib> DNALibs
		{
			get
			{
				return this.GetTable<DNALib>();
			}
		}

		/// <summary>
		/// Static initializers run before any instance is constructed, so this is set by the time a
		/// constructor hands it to the base class.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();
	}

	/// <summary>
	/// A Table attribute with no Name maps the class to a table of the same name, here ErrorLog.
	/// </summary>
	[Table]
	public class ErrorLog : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Column attributes name these backing fields as Storage, so loading rows writes them
		/// directly without raising change events.
		/// </summary>
		private long _AutoKey;

		private string _UserName;

		private string _ComputerName;

		private System.Nullable<System.DateTime> _EventDate;

		private string _ErrorCode;

		private string _Description;

		private int _MethodID;

		public ErrorLog()
		{
		}

		/// <summary>
		/// The database assigns the identity value, and AutoSync.OnInsert reads it back into
		/// AutoKey after an insert, so new rows can leave it at 0.
		/// </summary>
		[Column(Storage = "_AutoKey", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long AutoKey
		{
			get
			{
				return this._AutoKey;
			}
			set
			{
				// Assigning an equal value returns early, so no events fire and the entity is not
				// marked as changed.
				if ((this._AutoKey != value))
				{
					this.SendPropertyChanging();
					this._AutoKey = value;
					this.SendPropertyChanged("AutoKey");
				}
			}
		}

		/// <summary>
		/// NChar(40) is fixed width, so names read back are padded with trailing spaces to 40
		/// characters.
		/// </summary>
		[Column(Storage = "_UserName", DbType = "NChar(40)")]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}

		[Column(Storage = "_ComputerName", DbType = "NChar(50)")]
		public string ComputerName
		{
			get
			{
				return this._ComputerName;
			}
			set
			{
				if ((this._ComputerName != value))
				{
					this.SendPropertyChanging();
					this._ComputerName = value;
					this.SendPropertyChanged("ComputerName");
				}
			}
		}

		/// <summary>
		/// Nullable so that a NULL EventDate loads as null.
		/// </summary>
		[Column(Storage = "_EventDate", DbType = "DateTime")]
		public System.Nullable<System.DateTime> EventDate
		{
			get
			{
				return this._EventDate;
			}
			set
			{
				if ((this._EventDate != value))
				{
					this.SendPropertyChanging();
					this._EventDate = value;
					this.SendPropertyChanged("EventDate");
				}
			}
		}

		[Column(Storage = "_ErrorCode", DbType = "NChar(20)")]
		public string ErrorCode
		{
			get
			{
				return this._ErrorCode;
			}
			set
			{
				if ((this._ErrorCode != value))
				{
					this.SendPropertyChanging();
					this._ErrorCode = value;
					this.SendPropertyChanged("ErrorCode");
				}
			}
		}

		[Column(Storage = "_Description", DbType = "NChar(255)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		[Column(Storage = "_MethodID", DbType = "int")]
		public int MethodID
		{
			get
			{
				return this._MethodID;
			}
			set
			{
				if ((this._MethodID != value))
				{
					this.SendPropertyChanging();
					this._MethodID = value;
					this.SendPropertyChanged("MethodID");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The change tracker keeps an entity's original values when this fires, so writing a
		/// backing field directly skips tracking and SubmitChanges will not save that change. The
		/// shared argument has an empty property name, meaning the event does not say which
		/// property is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new argument is created per call so data-bound listeners get the name of the changed
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	/// <summary>
	/// Same structure as ErrorLog, with an NChar(20) Action column in place of ErrorCode.
	/// </summary>
	[Table]
	public class EventLog : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private long _AutoKey;

		private string _UserName;

		private string _ComputerName;

		private System.Nullable<System.DateTime> _EventDate;

		private string _Action;

		private string _Description;

		private int _MethodID;

		public EventLog()
		{
		}

		/// <summary>
		/// Database-generated identity, read back after insert like ErrorLog's key.
		/// </summary>
		[Column(Storage = "_AutoKey", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long AutoKey
		{
			get
			{
				return this._AutoKey;
			}
			set
			{
				if ((this._AutoKey != value))
				{
					this.SendPropertyChanging();
					this._AutoKey = value;
					this.SendPropertyChanged("AutoKey");
				}
			}
		}

		[Column(Storage = "_UserName", DbType = "NChar(40)")]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}

		[Column(Storage = "_ComputerName", DbType = "NChar(50)")]
		public string ComputerName
		{
			get
			{
				return this._ComputerName;
			}
			set
			{
				if ((this._ComputerName != value))
				{
					this.SendPropertyChanging();
					this._ComputerName = value;
					this.SendPropertyChanged("ComputerName");
				}
			}
		}

		[Column(Storage = "_EventDate", DbType = "DateTime")]
		public System.Nullable<System.DateTime> EventDate
		{
			get
			{
				return this._EventDate;
			}
			set
			{
				if ((this._EventDate != value))
				{
					this.SendPropertyChanging();
					this._EventDate = value;
					this.SendPropertyChanged("EventDate");
				}
			}
		}

		/// <summary>
		/// Fixed width, so values read back are padded to 20 characters.
		/// </summary>
		[Column(Storage = "_Action", DbType = "NChar(20)")]
		public string Action
		{
			get
			{
				return this._Action;
			}
			set
			{
				if ((this._Action != value))
				{
					this.SendPropertyChanging();
					this._Action = value;
					this.SendPropertyChanged("Action");
				}
			}
		}

		[Column(Storage = "_Description", DbType = "NChar(255)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		[Column(Storage = "_MethodID", DbType = "int")]
		public int MethodID
		{
			get
			{
				return this._MethodID;
			}
			set
			{
				if ((this._MethodID != value))
				{
					this.SendPropertyChanging();
					this._MethodID = value;
					this.SendPropertyChanged("MethodID");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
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

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	/// <summary>
	/// Holds named settings keyed by ParamName, which is supplied by the caller rather than
	/// generated by the database.
	/// </summary>
	[Table]
	public class ParamsConfig : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private string _ParamName;

		private string _txtValue;

		private System.Nullable<char> _type;

		public ParamsConfig()
		{
		}

		/// <summary>
		/// CanBeNull = false and NOT NULL make the key required. Loaded keys carry trailing spaces
		/// up to 20 characters, so in-memory comparisons need trimmed values.
		/// </summary>
		[Column(Storage = "_ParamName", DbType = "NChar(20) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
		public string ParamName
		{
			get
			{
				return this._ParamName;
			}
			set
			{
				if ((this._ParamName != value))
				{
					this.SendPropertyChanging();
					this._ParamName = value;
					this.SendPropertyChanged("ParamName");
				}
			}
		}

		[Column(Storage = "_txtValue", DbType = "NChar(50)")]
		public string txtValue
		{
			get
			{
				return this._txtValue;
			}
			set
			{
				if ((this._txtValue != value))
				{
					this.SendPropertyChanging();
					this._txtValue = value;
					this.SendPropertyChanged("txtValue");
				}
			}
		}

		/// <summary>
		/// A single NChar(1) column maps to a nullable char, with NULL loading as null.
		/// </summary>
		[Column(Storage = "_type", DbType = "NChar(1)")]
		public System.Nullable<char> type
		{
			get
			{
				return this._type;
			}
			set
			{
				if ((this._type != value))
				{
					this.SendPropertyChanging();
					this._type = value;
					this.SendPropertyChanged("type");
				}
			}
		}
		/// <summary>
		/// Raised by the setters above; the DataContext subscribes to these to track changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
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

		/// <summary>
		/// One instance is shared by every ParamsConfig, since the empty name carries no
		/// per-property data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
