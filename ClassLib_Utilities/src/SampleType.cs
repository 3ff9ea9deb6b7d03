/*
 * Maps the SampleTypes table for LINQ to SQL as a single text column that is also the primary key.
 * Its setter skips unchanged values and otherwise raises PropertyChanging before storing the new
 * value and PropertyChanged after.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;

namespace ClassLib_Utilities
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="SampleTypes")]
	public class SampleType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _SampleType1;
		
		public SampleType()
		{
		}
		
		/// <summary>
		/// C# forbids a member named like its enclosing type, so the property is SampleType1 and
		/// Name maps it to the SampleType column. The column is NChar(20), so values read back are
		/// padded with spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="SampleType", Storage="_SampleType1", DbType="NChar(20) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string SampleType1
		{
			get
			{
				return this._SampleType1;
			}
			set
			{
				if ((this._SampleType1 != value))
				{
					this.SendPropertyChanging();
					this._SampleType1 = value;
					this.SendPropertyChanged("SampleType1");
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
	}
}
