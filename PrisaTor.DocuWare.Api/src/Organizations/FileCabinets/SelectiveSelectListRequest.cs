using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets
{
	/// <summary>
	/// A select list request that also carries a query, so the values returned can be narrowed by
	/// other field conditions.
	/// </summary>
	public class SelectiveSelectListRequest : SelectListRequest
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		/// <param name="field"></param>
		/// <param name="selectlistexpression"></param>
		public SelectiveSelectListRequest( IField field, QueryExpression selectlistexpression )
			:base(field)
		{
			SelectListExpression = selectlistexpression;
		}

		/// <summary>
		/// Helper Constructor
		/// </summary>
		/// <param name="field"></param>
		/// <param name="selectlistexpression"></param>
		/// <param name="start"></param>
		public SelectiveSelectListRequest( IField field, QueryExpression selectlistexpression, int start  ) : this( field, selectlistexpression )
		{
			// The base constructor that takes a start is not chained here, so Start is set after
			// the other defaults.
			Start = start;
		}

		/// <summary>
		/// The Parameters used to limit the results available
		/// </summary>
		public QueryExpression SelectListExpression { get; set; }
	}
}
