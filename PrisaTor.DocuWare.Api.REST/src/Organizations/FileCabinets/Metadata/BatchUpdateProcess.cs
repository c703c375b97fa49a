/*
 * Pairs batch update settings with the ids of the target documents. The query-result constructor
 * first chains to the default one so that both objects exist. It then copies each result item's id
 * into the source list.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.Logging;
using System;
using System.Linq;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	internal class batchupdateprocess: TraceLogger, IBatchUpdateProcess
	{
		public batchupdateprocess()
		{
			this.Data = new batchupdateprocessdata();
			this.Source = new batchupdatedocumentsource();
		}
		internal batchupdateprocess(IQueryResult results) : this()
		{
			foreach (IDocument i in results.Items)
			{
				// The Contains check keeps the id list free of duplicates, so a document that
				// appears twice in the results is listed only once.
				if (!this.Source.Id.Contains(i.Id))
				{
					this.Source.Id.Add(i.Id);
				}
			}
		}
		public IBatchUpdateProcessData Data { get; set; }

		public IBatchUpdateDocumentSource Source { get; set; }
	}
}
