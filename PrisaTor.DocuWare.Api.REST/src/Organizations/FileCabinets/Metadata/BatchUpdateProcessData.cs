/*
 * Carries the settings for a batch update: whether to stop on an error, which index fields to
 * write, a store dialog id and a batch size.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents;
using PrisaTor.Logging;
using System;
using System.Collections.Generic;
using DocuWare.Platform.ServerClient;
using DocW = DocuWare.Platform.ServerClient;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	internal class batchupdateprocessdata: TraceLogger, IBatchUpdateProcessData
	{
		public batchupdateprocessdata()
		{
		}
	
		public bool BreakOnError { get; set; }

		/// <summary>
		/// The constructor does not create this list, so it stays null until a caller assigns one.
		/// </summary>
		public List<IIndexField> Fields { get; set; }

		public string StoreDialogId { get; set; }

		public Int32 BatchSize { get; set; }
	}
}
