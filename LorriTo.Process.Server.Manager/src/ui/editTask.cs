/*
 * A three-step wizard that creates or edits one PDF task configuration: choose a connection,
 * define a target, then set a schedule. The constructor finds the configuration to edit, and Load
 * fills the connection list and opens the first step. Every step change goes through ShowPanel,
 * which docks and raises one panel, switches the Previous, Next and Finish buttons on or off, and
 * stores CurrentPanel. The button handler reads CurrentPanel to pick the next step, copying the
 * step's values into CurrentConfiguration as it leaves. Finish copies the connection, target and
 * schedule once more and closes the form with OK.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Service;

namespace LorriTo.Process.Server.Manager.ui
{
	public partial class editTask : Form
	{
		/// <summary>
		/// The numeric values are never compared in this class; only the case each value selects in
		/// ShowPanel and the handler matters.
		/// </summary>
		private enum PanelPosition
		{
			Connection,
			Target = 5,
			Stamps,
			Schedule
		}

		private PdfServiceClient client;

		private PdfTaskConfigurations configs;

		/// <summary>
		/// Set only at the end of ShowPanel; the Previous and Next branches switch on it.
		/// </summary>
		private PanelPosition CurrentPanel;

		/// <summary>
		/// Set when the user commits a combo selection or presses Next on the connection step; the
		/// target step and Finish both read it.
		/// </summary>
		private Connectivity CurrentConnection;

		public PdfTaskConfiguration CurrentConfiguration { get; private set; }

		/// <summary>
		/// An editid that is null, blank or matches no configuration gives a new, empty
		/// configuration, so the form always has one to fill.
		/// </summary>
		public editTask(PdfTaskConfigurations e, PdfServiceClient c, string editid = null)
		{
			InitializeComponent();
			configs = e;
			client = c;
			if (!string.IsNullOrWhiteSpace(editid))
			{
				CurrentConfiguration = configs.Configurations.FirstOrDefault((PdfTaskConfiguration m) => m.Id == editid);
			}
			if (CurrentConfiguration == null)
			{
				CurrentConfiguration = new PdfTaskConfiguration();
			}
		}

		private void ShowPanel(PanelPosition e)
		{
			switch (e)
			{
			case PanelPosition.Connection:
				pnlConnection.Dock = DockStyle.Fill;
				pnlConnection.BringToFront();
				menuGridButtons1.ClearSelected();
				// ToList forces each lazy Select to run; without it the IsEnabled assignments
				// inside the lambdas would never execute.
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Next", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = false;
					return m;
				}).ToList();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Previous", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = false;
					return m;
				}).ToList();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Finish", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = false;
					return m;
				}).ToList();
				// Next is offered only once a connection is selected; Load picks index 0 whenever
				// the list is not empty.
				if (cmbConnections.SelectedIndex >= 0)
				{
					menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Next", StringComparison.OrdinalIgnoreCase)).Select((m) =>
					{
						m.IsEnabled = true;
						return m;
					}).ToList();
				}
				break;
			case PanelPosition.Target:
				// The connection has to be passed before SetTarget so the control has its
				// connection, client and list when the stored target is applied.
				targetControl1.SetConnection(CurrentConnection, client, configs.Connections.ToList());
				if (CurrentConfiguration.Target != null)
				{
					targetControl1.SetTarget(CurrentConfiguration.Target);
				}
				pnlTarget.Dock = DockStyle.Fill;
				pnlTarget.BringToFront();
				menuGridButtons1.ClearSelected();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Next", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = true;
					return m;
				}).ToList();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Previous", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = true;
					return m;
				}).ToList();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Finish", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = false;
					return m;
				}).ToList();
				break;
			case PanelPosition.Schedule:
				pnlSchedule.Dock = DockStyle.Fill;
				pnlSchedule.BringToFront();
				// Without a stored schedule the control keeps whatever schedule it already shows.
				if (CurrentConfiguration.Scheduled != null)
				{
					schedulerControl1.SetSchedule(CurrentConfiguration.Scheduled);
				}
				menuGridButtons1.ClearSelected();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Next", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = false;
					return m;
				}).ToList();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Previous", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = true;
					return m;
				}).ToList();
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Finish", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = true;
					return m;
				}).ToList();
				break;
			}
			CurrentPanel = e;
		}

		private void editTask_Load(object sender, EventArgs e)
		{
			try
			{
				cmbConnections.DataSource = configs.Connections;
				if (configs.Connections.Count > 0)
				{
					cmbConnections.SelectedIndex = 0;
				}
				// The first connection stays selected unless the configuration's ConnectionId
				// matches one in the list, in which case that one replaces it.
				Connectivity connectivity = configs.Connections.FirstOrDefault((Connectivity m) => m.ConnectionId == CurrentConfiguration.ConnectionId);
				if (connectivity != null)
				{
					cmbConnections.SelectedValue = connectivity.ConnectionId;
				}
				// A new configuration gets a default name from the count, e.g. three existing
				// configurations give "CONFIGURATION [3]".
				tbConfigDisplayName.Text = (string.IsNullOrWhiteSpace(CurrentConfiguration.Name) ? ("CONFIGURATION [" + configs.Configurations.Count + "]") : CurrentConfiguration.Name);
				ShowPanel(PanelPosition.Connection);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void menuGridButtons1_ListButtonChanged(object sender, JHInc.DevNet.Utils.UI.Listviews.SelectedListButtonChanged e)
		{
			try
			{
				// Cancel is set before any branch runs, so it holds on every early return as well.
				e.Cancel = true;
				string key = e.SelectedItem.Key;
				if (key != null)
				{
					switch (key)
					{
					case "Cancel":
						base.DialogResult = DialogResult.Cancel;
						Close();
						return;
					case "Previous":
						switch (CurrentPanel)
						{
						case PanelPosition.Target:
							CurrentConfiguration.Target = targetControl1.CurrentTarget;
							ShowPanel(PanelPosition.Connection);
							return;
						case PanelPosition.Schedule:
							CurrentConfiguration.Scheduled = schedulerControl1.CurrentSchedule;
							ShowPanel(PanelPosition.Target);
							return;
						}
						break;
					case "Next":
						switch (CurrentPanel)
						{
						case PanelPosition.Connection:
						{
							if (cmbConnections.SelectedIndex < 0)
							{
								break;
							}
							Connectivity connectivity = cmbConnections.SelectedItem as Connectivity;
							if (connectivity == null)
							{
								break;
							}
							CurrentConnection = connectivity;
							CurrentConfiguration.Name = tbConfigDisplayName.Text;
							CurrentConfiguration.ConnectionId = CurrentConnection.ConnectionId;
							// An unvalidated connection shows the warning label and keeps the
							// wizard on this step, though its id and the name are already stored.
							if (!connectivity.IsValidated)
							{
								lblInvalidConnection.Visible = true;
							}
							else
							{
								lblInvalidConnection.Visible = false;
								ShowPanel(PanelPosition.Target);
							}
							break;
						}
						case PanelPosition.Target:
							CurrentConfiguration.Target = targetControl1.CurrentTarget;
							if (CurrentConfiguration.Target != null)
							{
								if (CurrentConfiguration.Target.Query == null)
								{
									if (MessageBox.Show("You have not defined a source. Do you want to continue?", "No query defined", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
									{
										return;
									}
								}
								else if ((string.IsNullOrWhiteSpace(CurrentConfiguration.Target.Query.FileCabinet) && MessageBox.Show("You have not defined a source file cabinet. Do you want to continue?", "No query defined", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) || ((CurrentConfiguration.Target.Query.Conditions == null || CurrentConfiguration.Target.Query.Conditions.Count < 1) && MessageBox.Show("You have not defined a search condition. Do you want to continue?", "No query defined", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
								{
									return;
								}
							}
							ShowPanel(PanelPosition.Schedule);
							return;
						}
						break;
					case "Finish":
						// Finish reads CurrentConnection and the schedule control's current
						// schedule, and the configuration's IsEnabled follows that schedule's
						// Enabled flag.
						CurrentConfiguration.ConnectionId = CurrentConnection.ConnectionId;
						CurrentConfiguration.Target = targetControl1.CurrentTarget;
						CurrentConfiguration.Scheduled = schedulerControl1.CurrentSchedule;
						CurrentConfiguration.IsEnabled = schedulerControl1.CurrentSchedule.Enabled;
						base.DialogResult = DialogResult.OK;
						Close();
						return;
					}
				}
				e.Cancel = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// SelectionChangeCommitted fires only on user changes, so the selection made in Load
		/// enables Next through ShowPanel instead.
		/// </summary>
		private void cmbConnections_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (cmbConnections.SelectedIndex >= 0)
			{
				menuGridButtons1.Buttons.Where((m) => m.Key.Equals("Next", StringComparison.OrdinalIgnoreCase)).Select((m) =>
				{
					m.IsEnabled = true;
					return m;
				}).ToList();
				// Storing the selection here lets the target step use the new connection even
				// before Next records it.
				CurrentConnection = cmbConnections.SelectedItem as Connectivity;
			}
		}
	}
}
