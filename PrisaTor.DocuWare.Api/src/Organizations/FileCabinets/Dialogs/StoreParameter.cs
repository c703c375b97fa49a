using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs
{
	/// <summary>
	/// The passing Parameter to handle multiple storage types.
	/// </summary>
	public class StoreParameter
	{
		/// <summary>
		/// Empty Constructor
		/// </summary>
		public StoreParameter()
		{
		}

		/// <summary>
		/// Populated Constructor
		/// </summary>
		/// <param name="sd"></param>
		/// <param name="fm"></param>
		/// <param name="t"></param>
		/// <param name="acts"></param>
		/// <param name="ka"></param>
		/// <param name="ctpdf"></param>
		public StoreParameter( IDocument sd, List<FieldExportMap> fm, CancellationToken t, Action<string> acts, bool ka, bool ctpdf )
		{
			// The values are stored exactly as given; none are checked for null.
			storedoc = sd;
			fieldmappings = fm;
			token = t;
			actionstatus = acts;
			keepannotations = ka;
			converttopdf = ctpdf;
		}

		/// <summary>
		/// Document to store.
		/// </summary>
		public IDocument storedoc { get; set; }

		/// <summary>
		/// Field Mappings
		/// </summary>
		public List<FieldExportMap> fieldmappings { get; set; }

		/// <summary>
		/// Cancellation Token
		/// </summary>
		public CancellationToken token { get; set; }

		/// <summary>
		/// Status Handling to poke the Worker thread.
		/// </summary>
		public Action<string> actionstatus { get; set; }

		/// <summary>
		/// uses in the de-codification for server
		/// </summary>
		public bool keepannotations { get; set; }

		/// <summary>
		/// Used in the de-codification for the server
		/// </summary>
		public bool converttopdf { get; set; }
	}
}
