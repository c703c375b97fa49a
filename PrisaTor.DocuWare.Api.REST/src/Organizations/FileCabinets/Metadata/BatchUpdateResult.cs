/*
 * Describes the outcome of a batch update. A result item pairs a document with an error message,
 * and the results object holds a list of items and a success count.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.Logging;
using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	internal class batchupdateresultitem : TraceLogger, IBatchUpdateResultItem
	{
		public IDocument Document { get; private set; }

		public string ErrorMessage { get; private set; }

		public batchupdateresultitem()
		{

		}
	}

	internal class batchupdateresults: TraceLogger, IBatchUpdateResults
	{
		/// <summary>
		/// The setter is private and the constructor leaves this unset, so it stays null unless
		/// code in this class assigns it.
		/// </summary>
		public List<IBatchUpdateResultItem> Results { get; private set; }

		public int SuccessCount { get; private set; }

		public batchupdateresults()
		{

		}
	}
}
