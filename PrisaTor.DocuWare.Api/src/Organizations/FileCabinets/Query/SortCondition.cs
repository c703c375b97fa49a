using System;
using System.Runtime.Serialization;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query
{
	/// <summary>
	/// A sort entry naming a field by its database name and a direction.
	/// </summary>
	[Serializable(), DataContract()]
	public class SortCondition
	{
		/// <summary>
		/// Defaults for the entry are an empty DBName with the default Direction
		/// </summary>
		public SortCondition()
			: this( string.Empty, SortDirection.Default )
		{
		}

		/// <summary>
		/// Uses the default Direction.
		/// </summary>
		/// <param name="dbname"></param>
		public SortCondition( String dbname ) : this( dbname, SortDirection.Default )
		{
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="dbname"></param>
		/// <param name="sorting"></param>
		public SortCondition( String dbname, SortDirection sorting )
		{
			// The parameterless constructor passes an empty name and Default here, so an unset
			// sort has no field.
			FieldDbName = dbname;
			SortDirection = sorting;
		}

		[DataMember()]
		public String FieldDbName { get; set; }

		[DataMember()]
		public SortDirection SortDirection { get; set; }
	}
}
