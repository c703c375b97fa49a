using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LorriTo.Process.Tasks.Pdf.Service.Workflow
{
	internal partial class ProcessEngine
	{
		/// <summary>
		/// Info dialogs of cabinet cabinetid on the configured connection with c's ConnectionId.
		/// Gives an empty list when there is no such connection or cabinet, or when anything
		/// throws; the error is only logged.
		/// </summary>
		private List<CustomDialog> HostedContract_OnGetInfoDialog(Connectivity c, String cabinetid)
		{
			try
			{
				var conn = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (conn != null)
				{
					// The connection is opened on first use and stays open.
					if (!conn.IsConnected)
						conn.Connect();

					var dialogs = conn.GetFileCabinet(cabinetid)?.GetInfoDialogs();
					if (dialogs != null)
						return dialogs.Select(m => m.ConvertToCustomDialog()).ToList();
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return new List<CustomDialog>();
		}

		/// <summary>
		/// Fields of the info dialog with e's Id in cabinet e.CabinetId, loading the dialog first
		/// if needed. Gives an empty list when the connection, cabinet or dialog is not found, or
		/// on a logged error.
		/// </summary>
		private List<DialogField> HostedContract_OnGetInfoDialogFields(Connectivity c, CustomDialog e)
		{
			try
			{
				var conn = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (conn != null)
				{
					if (!conn.IsConnected)
						conn.Connect();

					var dg = conn.GetFileCabinet(e.CabinetId)?.GetInfoDialogs()?.FirstOrDefault(m => m.Id == e.Id);
					if (dg != null)
					{
						if (!dg.IsLoaded)
							dg.LoadSelf();
						return dg.Fields.Select(m => m.ConvertToDialogField()).ToList();
					}
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return new List<DialogField>();
		}
	}
}
