using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query
{
	/// <summary>
	/// Creates the components required to build an expression for retrieving document results.
	/// </summary>
	[Serializable(), DataContract()]
	public class QueryExpression
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		public QueryExpression()
		{
			// Lists start empty rather than null, so conditions and sorts can be added straight
			// away.
			Conditions = new List<QueryCondition>();
			Sorting = new List<SortCondition>();
			// Conditions are combined with And unless changed to Or.
			QueryOperation = QueryExpressionOperation.And;
			// At most 100 results are asked for by default.
			Count = 100;
		}

		[DataMember()]
		public List<QueryCondition> Conditions { get; set; }

		[DataMember()]
		public List<SortCondition> Sorting { get; set; }

		[DataMember()]
		public QueryExpressionOperation QueryOperation { get; set; }

		[DataMember()]
		public int Count { get; set; }
	}
}

namespace PrisaTor.DocuWare.Api
{
	/// <summary>
	/// Enum used for the query expression operations
	/// </summary>
	[DataContract()]
	public enum QueryExpressionOperation
	{
		[EnumMember()]
		And = 0,
		[EnumMember()]
		Or = 1,
		[XmlIgnore] AND = And,
		[XmlIgnore] OR = Or
	}
}
