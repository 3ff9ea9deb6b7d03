/*
 * Maps one row of the Samples table for LINQ to SQL. A row holds a database-generated key, a
 * rawfile path text, a capillary byte, sample ID and taxonomy, project, sample type, a goodorbad
 * byte, operator, start and end indexes, a Pattern text, run date, primer, and two binary blobs.
 * Each setter returns early on an unchanged value; otherwise it raises PropertyChanging, stores
 * the value and raises PropertyChanged. The NText and Image columns are marked UpdateCheck.Never,
 * so only the fixed-width and numeric columns take part in the optimistic concurrency check when
 * an update is submitted.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;

namespace ClassLib_Utilities
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Samples")]
	public class Sample : INotifyPropertyChanging, INotifyPropertyChanged
	{

		#region property fields
		/// <summary>
		/// Each Column attribute names one of these fields as Storage. LINQ to SQL writes the
		/// fields directly when it loads a row and bypasses the setters, so loading raises no
		/// change events.
		/// </summary>
		private long _Key;		
		private string _rawfile;		
		private System.Nullable<byte> _capillary;		
		private string _sampleid;		
		private string _ProjectName;		
		private string _genus;		
		private string _species;		
		private string _subspecies;		
		private string _description;		
		private string _sampletype;		
		private System.Nullable<byte> _goodorbad;		
		private string _operator;		
		private System.Nullable<int> _StartIdx;		
		private System.Nullable<int> _EndIdx;		
		private string _Pattern;		
		private System.Nullable<System.DateTime> _rundate;		
		/// <summary>
		/// Binary is an immutable byte wrapper, so to change the blob you assign a new Binary
		/// through CE_Data.
		/// </summary>
		private System.Data.Linq.Binary _CE_Data;		
		private string _primer;		
		private System.Data.Linq.Binary _PeakData;
        #endregion

        /// <summary>
        /// One static, empty-named args instance is reused for every PropertyChanging, so setters
        /// allocate nothing for it.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		public Sample()
		{
		}

		#region property definitions
		/// <summary>
		/// Property Key maps to column RecKey, an IDENTITY. IsDbGenerated leaves it out of the
		/// INSERT, and AutoSync.OnInsert copies the generated number back into _Key after
		/// SubmitChanges. Until then a new Sample holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="RecKey", Storage="_Key", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]		
		public long Key
		{
			get
			{
				return this._Key;
			}
			set
			{
				if ((this._Key != value))
				{
					this.SendPropertyChanging();
					this._Key = value;
					this.SendPropertyChanged("Key");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rawfile", DbType="NChar(255)")]		
		public string rawfile
		{
			get
			{
				return this._rawfile;
			}
			set
			{
				if ((this._rawfile != value))
				{
					this.SendPropertyChanging();
					this._rawfile = value;
					this.SendPropertyChanged("rawfile");
				}
			}
		}		
		
		/// <summary>
		/// TinyInt: a capillary number from 0 to 255, or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_capillary", DbType="TinyInt")]		
		public System.Nullable<byte> capillary
		{
			get
			{
				return this._capillary;
			}
			set
			{
				if ((this._capillary != value))
				{
					this.SendPropertyChanging();
					this._capillary = value;
					this.SendPropertyChanged("capillary");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sampleid", DbType="NChar(40)")]		
		public string sampleid
		{
			get
			{
				return this._sampleid;
			}
			set
			{
				if ((this._sampleid != value))
				{
					this.SendPropertyChanging();
					this._sampleid = value;
					this.SendPropertyChanged("sampleid");
				}
			}
		}		
		
		/// <summary>
		/// Same NChar(40) width as Project.ProjectName, but no association attribute links the two.
		/// The projects are matched by value only, and nothing here checks that the project exists.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectName", DbType="NChar(40)")]		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_genus", DbType="NChar(40)")]		
		public string genus
		{
			get
			{
				return this._genus;
			}
			set
			{
				if ((this._genus != value))
				{
					this.SendPropertyChanging();
					this._genus = value;
					this.SendPropertyChanged("genus");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_species", DbType="NChar(40)")]		
		public string species
		{
			get
			{
				return this._species;
			}
			set
			{
				if ((this._species != value))
				{
					this.SendPropertyChanging();
					this._species = value;
					this.SendPropertyChanged("species");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subspecies", DbType="NChar(40)")]		
		public string subspecies
		{
			get
			{
				return this._subspecies;
			}
			set
			{
				if ((this._subspecies != value))
				{
					this.SendPropertyChanging();
					this._subspecies = value;
					this.SendPropertyChanged("subspecies");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="NChar(255)")]		
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sampletype", DbType="NChar(40)")]		
		public string sampletype
		{
			get
			{
				return this._sampletype;
			}
			set
			{
				if ((this._sampletype != value))
				{
					this.SendPropertyChanging();
					this._sampletype = value;
					this.SendPropertyChanged("sampletype");
				}
			}
		}		
		
		/// <summary>
		/// goodorbad is a byte, not a bool, so any value from 0 to 255, or null, is stored as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_goodorbad", DbType="TinyInt")]		
		public System.Nullable<byte> goodorbad
		{
			get
			{
				return this._goodorbad;
			}
			set
			{
				if ((this._goodorbad != value))
				{
					this.SendPropertyChanging();
					this._goodorbad = value;
					this.SendPropertyChanged("goodorbad");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="operator", Storage="_operator", DbType="NChar(40)")]		
		public string @operator
		{
			get
			{
				return this._operator;
			}
			set
			{
				if ((this._operator != value))
				{
					this.SendPropertyChanging();
					this._operator = value;
					this.SendPropertyChanged("@operator");
				}
			}
		}		
		
		/// <summary>
		/// StartIdx and EndIdx are independent nullable ints. Neither setter compares them, so any
		/// pair is stored as given, including a start greater than the end.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartIdx", DbType="Int")]		
		public System.Nullable<int> StartIdx
		{
			get
			{
				return this._StartIdx;
			}
			set
			{
				if ((this._StartIdx != value))
				{
					this.SendPropertyChanging();
					this._StartIdx = value;
					this.SendPropertyChanged("StartIdx");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndIdx", DbType="Int")]		
		public System.Nullable<int> EndIdx
		{
			get
			{
				return this._EndIdx;
			}
			set
			{
				if ((this._EndIdx != value))
				{
					this.SendPropertyChanging();
					this._EndIdx = value;
					this.SendPropertyChanged("EndIdx");
				}
			}
		}		
		
		/// <summary>
		/// SQL Server cannot compare NText or Image values with =, so UpdateCheck.Never keeps
		/// Pattern, CE_Data and PeakData out of the WHERE clause that LINQ to SQL builds for
		/// updates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pattern", DbType="NText", UpdateCheck=UpdateCheck.Never)]		
		public string Pattern
		{
			get
			{
				return this._Pattern;
			}
			set
			{
				if ((this._Pattern != value))
				{
					this.SendPropertyChanging();
					this._Pattern = value;
					this.SendPropertyChanged("Pattern");
				}
			}
		}		
		
		/// <summary>
		/// Nullable DateTime over a SQL DateTime column; null means no run date is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rundate", DbType="DateTime")]		
		public System.Nullable<System.DateTime> rundate
		{
			get
			{
				return this._rundate;
			}
			set
			{
				if ((this._rundate != value))
				{
					this.SendPropertyChanging();
					this._rundate = value;
					this.SendPropertyChanged("rundate");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CE_Data", DbType="Image", UpdateCheck=UpdateCheck.Never)]		
		public System.Data.Linq.Binary CE_Data
		{
			get
			{
				return this._CE_Data;
			}
			set
			{
				// Binary overloads != to compare contents, so assigning a new Binary with the same
				// bytes raises no events and marks nothing changed.
				if ((this._CE_Data != value))
				{
					this.SendPropertyChanging();
					this._CE_Data = value;
					this.SendPropertyChanged("CE_Data");
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_primer", DbType="NChar(20)")]		
		public string primer
		{
			get
			{
				return this._primer;
			}
			set
			{
				if ((this._primer != value))
				{
					this.SendPropertyChanging();
					this._primer = value;
					this.SendPropertyChanged("primer");
				}
			}
		}		
		
		/// <summary>
		/// A second Image blob, handled like CE_Data: it is replaced as a whole and left out of
		/// concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeakData", DbType="Image", UpdateCheck=UpdateCheck.Never)]		
		public System.Data.Linq.Binary PeakData
		{
			get
			{
				return this._PeakData;
			}
			set
			{
				if ((this._PeakData != value))
				{
					this.SendPropertyChanging();
					this._PeakData = value;
					this.SendPropertyChanged("PeakData");
				}
			}
		}
        #endregion
		
		public event PropertyChangingEventHandler PropertyChanging;		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before the field changes, so the change tracker can record the original row.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh args on each call since each carries the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
