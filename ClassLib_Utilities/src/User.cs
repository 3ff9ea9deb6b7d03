/*
 * Maps one row of the Users table for LINQ to SQL. A required ID is the key, with optional name,
 * email, access level, active flag, a Password column plus four more password columns, a
 * PasswordDate, a default project and a flags word. Every setter compares the new value with the
 * stored one first, so reassigning the same value raises no events and leaves the row unmodified.
 * A real change raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * property's name.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;

namespace ClassLib_Utilities
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Users")]
	public class User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared, empty-named change args; one instance serves every PropertyChanging raised by
		/// any User.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _UserID;

		private string _Password;

		private string _UserName;

		private string _Email;

		/// <summary>
		/// TinyInt maps to byte, so an access level runs from 0 to 255, or is null when the column
		/// is empty.
		/// </summary>
		private System.Nullable<byte> _AccessLevel;

		/// <summary>
		/// Nullable bool over a Bit column: true, false, or null when unset.
		/// </summary>
		private System.Nullable<bool> _Active;

		private System.Nullable<System.DateTime> _PasswordDate;

		private string _Password1;

		private string _Password2;

		private string _Password3;

		private string _Password4;

		private string _DefaultProject;

		private System.Nullable<short> _Flags;

		public User()
		{
		}

		/// <summary>
		/// This is the only key column. It is NOT NULL with CanBeNull=false and not
		/// database-generated, so the caller must supply a UserID before insert.
		/// </summary>
		[Column(Storage="_UserID", DbType="NChar(20) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				// String != compares by value. A UserID read back from NChar(20) carries trailing
				// spaces, so setting the same text without padding counts as a change.
				if ((this._UserID != value))
				{
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}

		/// <summary>
		/// Password is NChar(40), while Password1 to Password4 are NChar(20), so these columns
		/// differ in width.
		/// </summary>
		[Column(Storage="_Password", DbType="NChar(40)")]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
				}
			}
		}

		[Column(Storage="_UserName", DbType="NChar(40)")]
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

		[Column(Storage="_Email", DbType="NChar(80)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}

		[Column(Storage="_AccessLevel", DbType="TinyInt")]
		public System.Nullable<byte> AccessLevel
		{
			get
			{
				return this._AccessLevel;
			}
			set
			{
				// Lifted nullable comparison: null against null counts as equal and raises
				// nothing; null against 0 counts as a change.
				if ((this._AccessLevel != value))
				{
					this.SendPropertyChanging();
					this._AccessLevel = value;
					this.SendPropertyChanged("AccessLevel");
				}
			}
		}

		[Column(Storage="_Active", DbType="Bit")]
		public System.Nullable<bool> Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				if ((this._Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}

		[Column(Storage="_PasswordDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PasswordDate
		{
			get
			{
				return this._PasswordDate;
			}
			set
			{
				if ((this._PasswordDate != value))
				{
					this.SendPropertyChanging();
					this._PasswordDate = value;
					this.SendPropertyChanged("PasswordDate");
				}
			}
		}

		/// <summary>
		/// Password1 to Password4 are four independent columns. No code here moves a value from one
		/// to the next, so any rotation is up to the caller setting each one.
		/// </summary>
		[Column(Storage="_Password1", DbType="NChar(20)")]
		public string Password1
		{
			get
			{
				return this._Password1;
			}
			set
			{
				if ((this._Password1 != value))
				{
					this.SendPropertyChanging();
					this._Password1 = value;
					this.SendPropertyChanged("Password1");
				}
			}
		}

		[Column(Storage="_Password2", DbType="NChar(20)")]
		public string Password2
		{
			get
			{
				return this._Password2;
			}
			set
			{
				if ((this._Password2 != value))
				{
					this.SendPropertyChanging();
					this._Password2 = value;
					this.SendPropertyChanged("Password2");
				}
			}
		}

		[Column(Storage="_Password3", DbType="NChar(20)")]
		public string Password3
		{
			get
			{
				return this._Password3;
			}
			set
			{
				if ((this._Password3 != value))
				{
					this.SendPropertyChanging();
					this._Password3 = value;
					this.SendPropertyChanged("Password3");
				}
			}
		}

		[Column(Storage="_Password4", DbType="NChar(20)")]
		public string Password4
		{
			get
			{
				return this._Password4;
			}
			set
			{
				if ((this._Password4 != value))
				{
					this.SendPropertyChanging();
					this._Password4 = value;
					this.SendPropertyChanged("Password4");
				}
			}
		}

		[Column(Storage="_DefaultProject", DbType="NChar(80)")]
		public string DefaultProject
		{
			get
			{
				return this._DefaultProject;
			}
			set
			{
				if ((this._DefaultProject != value))
				{
					this.SendPropertyChanging();
					this._DefaultProject = value;
					this.SendPropertyChanged("DefaultProject");
				}
			}
		}

		/// <summary>
		/// SmallInt maps to short, from -32768 to 32767, or null; this class does not interpret its
		/// bits.
		/// </summary>
		[Column(Storage="_Flags", DbType="SmallInt")]
		public System.Nullable<short> Flags
		{
			get
			{
				return this._Flags;
			}
			set
			{
				if ((this._Flags != value))
				{
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before the field is written, so a tracking DataContext can copy the original
		/// values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new args object is built on each call because each one carries the changed property's
		/// name.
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
