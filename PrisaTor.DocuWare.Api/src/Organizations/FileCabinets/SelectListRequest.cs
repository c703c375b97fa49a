/*
 * Parameters of a select-list query for one field: it starts at 0, has a limit of 100, an empty
 * value prefix and ascending sort. The second constructor runs the first one and then changes only
 * Start.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets
{
	public class SelectListRequest
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="field"></param>
		public SelectListRequest( IField field )
		{
			Count = 0;
			Start = 0;
			Limit = 100;
			ValuePrefix = string.Empty;
			SortDirection = SortDirection.Asc;
			Field = field;
		}

		/// <summary>
		/// Helper Constructor
		/// </summary>
		/// <param name="field"></param>
		/// <param name="start"></param>
		public SelectListRequest( IField field, int start )
			: this( field )
		{
			Start = start;
		}

		public int Count { get; set; }

		public int Start { get; set; }

		public int Limit { get; set; }

		public string ValuePrefix { get; set; }

		public IField Field { get; set; }

		public SortDirection SortDirection { get; set; }
	}
}
