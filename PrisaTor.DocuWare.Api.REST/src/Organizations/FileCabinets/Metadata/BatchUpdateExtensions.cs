using System.Linq;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Converters;
using DocW = DocuWare.Platform.ServerClient;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	/// <summary>
	/// Turns the library's batch update requests into the platform's batch types.
	/// </summary>
	internal static class BatchUpdateExtensions
	{
		public static DocW.BatchUpdateProcess ToBatchUpdateProcess(this IBatchUpdateProcess request)
		{
			return new DocW.BatchUpdateProcess()
			{
				Data = request.Data.ToBatchUpdateProcessData(),
				Source = new DocW.BatchUpdateDocumentSource() { Id = request.Source.Id }
			};
		}

		/// <summary>
		/// Each field is sent with its value, null flag and the item type of its field type.
		/// </summary>
		public static DocW.BatchUpdateProcessData ToBatchUpdateProcessData(this IBatchUpdateProcessData request)
		{
			return new DocW.BatchUpdateProcessData()
			{
				BreakOnError = request.BreakOnError,
				StoreDialogId = request.StoreDialogId,
				Field = request.Fields.Select(m => new DocW.DocumentIndexField()
				{
					FieldName = m.DbName,
					Item = m.IsNull ? null : m.Value,
					IsNull = m.IsNull,
					ItemElementName = EnumConverter.GetDWItemChoiceTypeForFieldType(m.FieldType, 0)
				}).ToList()
			};
		}
	}
}
