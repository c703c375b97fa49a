using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
	/// <summary>
	/// Pairs a source field with the destination field it is copied into.
	/// </summary>
	public class FieldExportMap
	{
		/// <summary>
		/// Field to use for the source data.
		/// </summary>
		public IField SourceField { get; set; }

		/// <summary>
		/// Field To Use for Destination
		/// </summary>
		public IField DestinationField { get; set; }
	}
}
