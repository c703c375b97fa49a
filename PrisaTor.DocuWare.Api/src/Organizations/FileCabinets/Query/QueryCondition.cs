using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query
{
	/// <summary>
	/// Creates the components required to execute a search expression.
	/// </summary>
	[Serializable(), DataContract()]
	public class QueryCondition
	{
		/// <summary>
		/// Constructor with Variables
		/// </summary>
		/// <param name="dbname"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static QueryCondition Create(string dbname, string value)
		{
			// One value is stored, matching a single-value condition.
			return new QueryCondition()
			{
				Value = new List<String>() { value },
				DbName = dbname
			};
		}

		/// <summary>
		/// Constructor with Date Ranges
		/// </summary>
		/// <param name="dbname"></param>
		/// <param name="fromvalue"></param>
		/// <param name="tovalue"></param>
		/// <returns></returns>
		public static QueryCondition Create( string dbname, string fromvalue, string tovalue )
		{
			// Two values are stored in order, FROM at index 0 and TO at index 1, as date ranges
			// require.
			return new QueryCondition()
			{
				Value = new List<string>() { fromvalue, tovalue },
				DbName = dbname
			};
		}

		/// <summary>
		/// The name/identifier of the Database Field Name.
		/// </summary>
		[DataMember()]
		public string DbName { get; set; }

		/// <summary>
		///  The value to search on.  (Date fields require both a FROM [0] and a TO [1] value added.)
		/// </summary>
		[DataMember()]
		public List<string> Value { get; set; }
	}
}
