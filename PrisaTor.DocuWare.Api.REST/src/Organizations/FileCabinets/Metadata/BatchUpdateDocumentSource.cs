/*
 * Holds the ids of the documents a batch update targets; the constructor starts an empty list so
 * ids can be added at once.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.Logging;
using System;
using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	internal class batchupdatedocumentsource : TraceLogger, PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata.IBatchUpdateDocumentSource
	{
		public batchupdatedocumentsource()
		{
			this.Id = new List<int>();
		}
		public List<Int32> Id { get; set; }
	}
}
