/*
 * Runs scheduled and on-demand PDF tasks on the server. It loads task and connection settings from
 * a cache file, connects each non-FTP connection, starts the schedulers of enabled tasks, and runs
 * a long-lived loop that turns queued configurations into PdfTask runs. The constructor wires the
 * hosted contract's requests to private handlers: reading, saving and deleting configurations and
 * connections, browsing cabinets and dialogs, running or cancelling jobs, and toggling debug
 * tracing. Schedule triggers and run-now requests enqueue configurations under Locker; the loop
 * dequeues them, tracks running work in CurrentlyProcessing and reports progress through the
 * callback proxy. Changes are saved to the settings file and applied by StopAll followed by
 * StartProcessEngine, which rebuilds the queue, list and token source and reloads that file.
 */
using PrisaTor.Applications;
using PrisaTor.DocuWare.Api;
using PrisaTor.Logging;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Contracts;
using LorriTo.Process.Tasks.Pdf.Logging;
using TraceLogger = LorriTo.Process.Tasks.Pdf.Logging.TraceLogger;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LorriTo.Process.Tasks.Pdf.Service.Workflow
{
	/// <summary>
	/// Handle the processing of the tasks in the reactive and proactive environment.
	/// </summary>
	internal partial class ProcessEngine : IDisposable
	{
		/// <summary>
		/// Trace level used at startup and restored when debug tracing is switched off; Error keeps
		/// normal runs quiet and debug mode raises both sources to Verbose.
		/// </summary>
		private SourceLevels defaultTraceLevel = SourceLevels.Error;

		/// <summary>
		/// License service created in the constructor; the schedule-trigger and run-now handlers
		/// check its IsModuleLicenseValid before queuing any work.
		/// </summary>
		private BackgroundLicenseService bls { get; set; }
		/// <summary>
		/// Builds a fresh run: new queue, new running list and a new token source, then reloads
		/// settings from disk. Callers that change settings must save them first, or the reload
		/// discards the change. Any failure is logged and the loop may then not be started.
		/// </summary>
		private void StartProcessEngine()
		{
			try
			{
				// Replacing the queue and list drops whatever the previous run left behind, so
				// StopAll must have drained the old tasks before this is called.
				this.ProcessingQueue = new Queue<PdfTaskConfiguration>();
				this.CurrentlyProcessing = new List<ProcessingTask>();
				this.ts = new CancellationTokenSource();
				
				// Settings always come from the cache file, not from the in-memory copy, so the
				// file is the single source a restart works from.
				this.configs = PdfTaskConfigurations.LoadConfigurationsFromCache(new FileInfo(DataDir + "Process.Server.settings"));
			
				// A failure on one connection is logged and the loop moves on, so a single
				// unreachable server does not stop the others or the engine.
				foreach (var itm in this.configs.Connections)
				{
					try
					{
						// FTP connections are not connected here; only the other authentication
						// modes are opened and validated at startup.
						if (itm.AuthenticationMode != "FTP")
						{
							if (!itm.IsConnected)
								itm.Connect();

							// IsValidated is set only after a successful connect; a failed connect
							// leaves the previous flag as it was.
							if (itm.IsConnected)
							{
								itm.IsValidated = true;
								// check if the initialisation to FTP if so log differents
								if (itm.Agent != null)
									TraceLogger.Debug("Connection " + itm.Name + " connected at: " + itm.Agent.BaseUriWithPort);
								else if (itm.AuthenticationMode == "FTP")
									TraceLogger.Debug("Connection " + itm.Name + " connected at: " + itm.Uri + itm.DirectoryPath);
							}
						}
					}
					catch (Exception ex)
					{
						TraceLogger.Error(ex);
					}
				}

				// send the update to our connected client to reload their configurations
				try
				{
					// The owner, contract and proxy can be gone or disposed while the service
					// shuts down, so each link is checked before the client is called.
					if (this.Owner != null &&
						!this.Owner.IsDisposed &&
						this.Owner.HostedContract != null &&
						!this.Owner.HostedContract.IsDisposed &&
						this.Owner.HostedContract.CallbackProxy != null)
					{
						// Tells the connected client to reload its configurations; any error from
						// the callback is logged and startup continues.
						this.Owner.HostedContract.CallbackProxy.ReloadedConfigurations(new PdfTaskConfigurations());
					}
				}
				catch (Exception ex)
				{
					TraceLogger.Error(ex);
				}

				// Only configurations that are enabled and have an enabled schedule get handlers
				// and a running scheduler. StopAll unhooks the same subset with the same test, so
				// the two conditions must stay alike.
				foreach (var itm in this.configs.Configurations)
				{
					if (itm.IsEnabled && itm.Scheduled?.Enabled == true)
					{
						// Stamps the configuration id onto the schedule, presumably so a trigger
						// can be matched back to its configuration through TriggeredId.
						itm.Scheduled.TaskId = itm.Id;
						itm.Scheduled.OnScheduleStatusUpdate += this.Scheduled_OnScheduleStatusUpdate;
						itm.Scheduled.OnScheduleTriggered += this.Scheduled_OnScheduleTriggered;
						itm.Scheduled.StartScheduler();
					}
				}

				// The token is captured before the loop starts, so a later restart that replaces
				// ts still lets this loop be ended through the old token.
				CancellationToken ct = this.ts.Token;
				// LongRunning is used because the loop sleeps and blocks for the lifetime of the
				// run rather than finishing quickly.
				this.procTask = new Task(() => { this.Processing(ct); }, TaskCreationOptions.LongRunning);
				this.procTask.Start();
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		/// <summary>
		/// Tears a run down in order: unhook and stop the schedules, empty the queue, cancel and
		/// wait for running tasks, disconnect connections, then cancel ts to end the Processing
		/// loop. Runs on a pool thread so the awaiting caller is not blocked.
		/// </summary>
		private async Task StopAll()
		{
			try
			{
				await Task.Run(() =>
				{
					try
					{
						// cancel all the schedules
						if (this.configs != null && this.configs.Configurations != null)
						{
							// Uses the same enabled test as StartProcessEngine, so only the
							// handlers added there are removed.
							foreach (var itm in this.configs.Configurations)
							{
								if (itm.IsEnabled && itm.Scheduled?.Enabled == true)
								{
									itm.Scheduled.OnScheduleStatusUpdate -= this.Scheduled_OnScheduleStatusUpdate;
									itm.Scheduled.OnScheduleTriggered -= this.Scheduled_OnScheduleTriggered;
									itm.Scheduled.StopSchedule();
								}
							}
						}
						// clear all our processing tasks, and currently processing tasks
						ProcessingTask[] running;
						// The queue is cleared and the running list copied in one locked step, so
						// the loop cannot dequeue or add work between the two.
						lock (this.Locker)
						{
							this.ProcessingQueue.Clear();
							running = this.CurrentlyProcessing.ToArray();
						}

						// ToArray forces the lazy Select to run; without it no Cancel call would
						// ever be made.
						running.Select(m =>
						{
							m.ProcessingPdfTask.Cancel();
							return m;
						}).ToArray();

						// wait until all our tasks are completed.
						Task.WaitAll(
						(from m in running
						 select m.ProcessingPdfTask.RunningTask).ToArray());

						// check that our connection are valid, otherwise clear them
						if (this.configs != null && this.configs.Connections != null)
						{
							foreach (var itm in this.configs.Connections)
							{
								if (itm.IsConnected)
								{
									try
									{
										itm.Disconnect();
									}
									catch (Exception ex)
									{
										TraceLogger.Error(ex);
									}
								}
							}
						}

						// Cancelling last makes the loop's ThrowIfCancellationRequested break out
						// only after the running work has finished.
						this.ts.Cancel();
					}
					catch (Exception ex)
					{
						TraceLogger.Error(ex);
					}
				});
			}
			catch (AggregateException aex)
			{
				TraceLogger.Error(aex.GetBaseException());
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		/// <summary>
		/// Sets both trace sources to the default level, starts the license service, subscribes the
		/// contract's events and then starts the engine. Owner must already expose HostedContract,
		/// because it is used right after assignment.
		/// </summary>
		public ProcessEngine(PdfServiceHost owner)
		{
			// instantiate our trace logger
			TraceLogger.ts.Switch.Level = this.defaultTraceLevel;
			TraceLogger.tsext.Switch.Level = this.defaultTraceLevel;
			// we are good with our trace loggers and error loggers!
			FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
			// The product string and the number are passed as given to the license service,
			// together with this assembly's file version.
			this.bls = new BackgroundLicenseService("KC DWH PS V7.0.0.0",
			   fvi.FileVersion, 300000);
			this.bls.SetAllHandlers(this.licenseMessage, this.licenseError);

			this.bls.Start();
			this.bls.ClearAllButFailedAndError();

			// Owner is set before the subscriptions and before StartProcessEngine, which both read
			// it.
			this.Owner = owner;
			this.Owner.HostedContract.OnCancelJob += HostedContract_OnCancelJob;
			this.Owner.HostedContract.OnDeleteConfiguration += HostedContract_OnDeleteConfiguration;
			this.Owner.HostedContract.OnGetConfiguration += HostedContract_OnGetConfiguration;
			this.Owner.HostedContract.OnGetConfigurationIds += HostedContract_OnGetConfigurationIds;
			this.Owner.HostedContract.OnGetConfigurations += HostedContract_OnGetConfigurations;
			this.Owner.HostedContract.OnGetStatus += HostedContract_OnGetStatus;
			this.Owner.HostedContract.OnRunImmediately += HostedContract_OnRunImmediately;
			this.Owner.HostedContract.OnSetConfiguration += HostedContract_OnSetConfiguration;
			this.Owner.HostedContract.OnSetConfigurations += HostedContract_OnSetConfigurations;
			this.Owner.HostedContract.OnSetConnection += HostedContract_OnSetConnection;
			this.Owner.HostedContract.OnDeleteConnection += HostedContract_OnDeleteConnection;
			this.Owner.HostedContract.OnGetFileCabinets += HostedContract_OnGetFileCabinets;
			this.Owner.HostedContract.OnGetFileCabinetFields += HostedContract_OnGetFileCabinetFields;

			this.Owner.HostedContract.OnGetInfoDialog += HostedContract_OnGetInfoDialog;
			this.Owner.HostedContract.OnGetInfoDialogFields += HostedContract_OnGetInfoDialogFields;
			this.Owner.HostedContract.OnGetSearchDialogs += HostedContract_OnGetSearchDialogs;
			this.Owner.HostedContract.OnGetSearchDialogFields += HostedContract_OnGetSearchDialogFields;
			this.Owner.HostedContract.OnGetStoreDialogs += HostedContract_OnGetStoreDialogs;

			this.Owner.HostedContract.OnGetConnectionIds += this.HostedContract_OnGetConnectionIds;
			this.Owner.HostedContract.OnGetConnection += this.HostedContract_OnGetConnection;
			this.Owner.HostedContract.OnDebugEnabled += this.HostedContract_OnDebugEnabled;
			// start our process engine
			this.StartProcessEngine();
		}

		/// <summary>
		/// Switches both trace sources between Verbose and the default level together.
		/// </summary>
		private void HostedContract_OnDebugEnabled(Boolean enabled)
		{
			try
			{
				TraceLogger.ts.Switch.Level = enabled ? SourceLevels.Verbose : this.defaultTraceLevel;
				TraceLogger.tsext.Switch.Level = enabled ? SourceLevels.Verbose : this.defaultTraceLevel;
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		/// <summary>
		/// Finds the connection by id, connects it if needed, opens the cabinet and converts its
		/// store dialogs. Returns an empty list when the connection, cabinet or dialogs are
		/// missing, or when any call throws.
		/// </summary>
		private List<CustomDialog> HostedContract_OnGetStoreDialogs(Connectivity c, String cabinetid)
		{
			try
			{
				var conn = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (conn != null)
				{
					if (!conn.IsConnected)
						conn.Connect();
				
					var cab = conn.GetFileCabinet(cabinetid);
					if (cab != null)
					{
						var dialogs = cab.GetStoreDialogs();
						if (dialogs != null)
						{
							List<CustomDialog> dg = new List<CustomDialog>();
							foreach (var itm in dialogs)
							{
								dg.Add(itm.ConvertToCustomDialog());
							}
							return dg;
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return new List<CustomDialog>();
		}

		/// <summary>
		/// Like the store-dialog lookup, but it picks one search dialog by id and returns its
		/// fields. An unknown id or any error gives an empty list.
		/// </summary>
		private List<DialogField> HostedContract_OnGetSearchDialogFields(Connectivity c, CustomDialog e)
		{
			try
			{
				var conn = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (conn != null)
				{
					if (!conn.IsConnected)
						conn.Connect();
				
					var cab = conn.GetFileCabinet(e.CabinetId);
					if (cab != null)
					{
						var dialogs = cab.GetSearchDialogs();
						if (dialogs != null)
						{
							// The dialog list can arrive without field data, so the chosen dialog
							// is loaded on demand before its fields are read.
							var dg = (from m in dialogs where m.Id == e.Id select m).FirstOrDefault();
							if (dg != null)
							{
								// check that our dialog has been loaded
								if (!dg.IsLoaded)
									dg.LoadSelf();

								List<DialogField> lst = new List<DialogField>();
								foreach (var itm in dg.Fields)
								{
									lst.Add(itm.ConvertToDialogField());
								}
								return lst;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return new List<DialogField>();
		}

		private List<CustomDialog> HostedContract_OnGetSearchDialogs(Connectivity c, String cabinetid)
		{
			try
			{
				var conn = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (conn != null)
				{
					if (!conn.IsConnected)
						conn.Connect();
				
					var cab = conn.GetFileCabinet(cabinetid);
					if (cab != null)
					{
						var dialogs = cab.GetSearchDialogs();
						if (dialogs != null)
						{
							List<CustomDialog> dg = new List<CustomDialog>();
							foreach (var itm in dialogs)
							{
								dg.Add(itm.ConvertToCustomDialog());
							}
							return dg;
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return new List<CustomDialog>();
		}

		/// <summary>
		/// Returns the converted fields of one cabinet. An unknown connection or cabinet gives an
		/// empty list, and an exception is logged and also gives an empty list.
		/// </summary>
		private List<CabinetField> HostedContract_OnGetFileCabinetFields(Connectivity c, String cabinetid)
		{
			try
			{
				List<CabinetField> fls = new List<CabinetField>();
				var conn = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (conn != null)
				{
					if (!conn.IsConnected)
						conn.Connect();
				
					var cab = conn.GetFileCabinet(cabinetid);
					if (cab != null)
					{
						foreach (var itm in cab.Fields)
						{
							fls.Add(itm.ConvertToCabinetField());
						}
					}
				}
				return fls;
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return new List<CabinetField>();
		}

		/// <summary>
		/// Lists the converted file cabinets of the connection's organization, connecting first if
		/// needed; errors are logged and give an empty list.
		/// </summary>
		private List<FileCabinet> HostedContract_OnGetFileCabinets(Connectivity c)
		{
			try
			{
				List<FileCabinet> fcs = new List<FileCabinet>();
				var conn = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (conn != null)
				{
					if (!conn.IsConnected)
						conn.Connect();
				
					var fc = conn.GetOrganization().GetFileCabinets();
					if (fc != null)
					{
						foreach (var itm in fc)
						{
							fcs.Add(itm.ConvertToFileCabinet());
						}
					}
				}
				return fcs;
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return new List<FileCabinet>();
		}

		/// <summary>
		/// Waits for running tasks that use this connection, clears the connection id from every
		/// configuration that refers to it, removes the connection and saves. The engine is not
		/// restarted here.
		/// </summary>
		private void HostedContract_OnDeleteConnection(Connectivity c)
		{
			try
			{
				// wait for all our tasks referencing that to complete
				Task.WaitAll((from m in this.CurrentlyProcessing where m.ProcessingPdfTask.Configuration.ConnectionId == c.ConnectionId select m.ProcessingPdfTask.RunningTask).ToArray());

				// ToList forces the lazy Select so the assignments actually run; without it no
				// configuration would be changed.
				lock (this.Locker)
				{
					// clear the reference for all our connection ids.
					(from m in this.configs.Configurations where m.ConnectionId == c.ConnectionId select m).Select(n =>
					{
						n.ConnectionId = String.Empty;
						return n;
					}).ToList();

					this.configs.Connections.RemoveAll(m => m.ConnectionId == c.ConnectionId);
				}

				// save our configurations
				lock (this.Locker)
				{
					// Saving writes the changed settings to the same file that StartProcessEngine
					// reloads from.
					PdfTaskConfigurations.SaveConfigurationsToCache(this.configs, new FileInfo(DataDir + "Process.Server.settings"));
				}
			}
			catch (AggregateException aex)
			{
				TraceLogger.Error(aex.Flatten());
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		/// <summary>
		/// Updates a connection with the same id, or adds the new one under a unique name. It then
		/// tries to connect, saves, and restarts the engine in the background. Returns true only if
		/// the connect succeeded.
		/// </summary>
		private Boolean HostedContract_OnSetConnection(Connectivity c)
		{
			Boolean success = false;
			try
			{
				// Loads settings on demand if no run has loaded them yet.
				if (this.configs == null)
				{
					this.configs = PdfTaskConfigurations.LoadConfigurationsFromCache(new FileInfo(DataDir + "Process.Server.settings"));
				}
				Connectivity existing = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				if (existing != null)
				{
					existing.AuthenticationMode = c.AuthenticationMode;
					existing.ConnectionId = c.ConnectionId;
					existing.Domain = c.Domain;
					existing.IsValidated = c.IsValidated;
					existing.Name = c.Name;
					existing.UserName = c.UserName;
					existing.Organization = c.Organization;
					// The incoming password is stored in decrypted form on the stored connection;
					// a null password stays null.
					existing.Password = c.Password?.GetDecryptedValue();
					existing.Proxy = c.Proxy;
					existing.Uri = c.Uri;
					existing.FTPMode = c.FTPMode;
					existing.DirectoryPath = c.DirectoryPath;
					existing.MaxSimultaneousUpload = c.MaxSimultaneousUpload;
					existing.MaximumResultBlock = c.MaximumResultBlock;
					existing.PauseApiIterateRows = c.PauseApiIterateRows;
					existing.SecurityProtocol = c.SecurityProtocol;
				}
				else
				{
					// lets make sure our name is unique
					var baseName = c.Name;
					// Makes the name unique without regard to case by adding a bracketed counter.
					// With "Report" and "report[1]" already present: "Report" matches, the name
					// becomes "Report[1]", that matches "report[1]", it becomes "Report[2]",
					// nothing matches, and the loop stops.
					Int32 cnt = 0;
					Connectivity sameNameConnection = null;
					do
					{
						sameNameConnection = (from m in this.configs.Connections where m.Name.Equals(c.Name, StringComparison.OrdinalIgnoreCase) select m).FirstOrDefault();
						if (sameNameConnection == null)
							break;
						// The suffix is always built from the original name, so counters never
						// stack into "Report[1][2]".
						c.Name = baseName + "[" + (++cnt) + "]";
					}
					while (sameNameConnection != null);

					this.configs.Connections.Add(c);

					// The lookup by id finds the instance just added, so the connect below works
					// on the stored object.
					existing = (from m in this.configs.Connections where m.ConnectionId == c.ConnectionId select m).FirstOrDefault();
				}
				// Only ApiException is handled here and logged as a debug message, so a failed
				// connect still saves the settings and returns false. Other exceptions go to the
				// outer catch.
				try
				{
					existing.Connect();
					if (existing.IsConnected)
						existing.IsValidated = true;
				}
				catch (ApiException aex)
				{
					TraceLogger.Debug("Set connection failure: " + aex.Message);
				}
				// Read before the restart below, whose StopAll disconnects the connections.
				Boolean connected = existing.IsConnected;
				lock (this.Locker)
				{
					PdfTaskConfigurations.SaveConfigurationsToCache(this.configs, new FileInfo(DataDir + "Process.Server.settings"));
				}

				// The restart is started and not awaited, so the client gets its answer before the
				// old run has stopped.
				Task.Run(async () =>
				{
					await this.StopAll();
					this.StartProcessEngine();
				});

				success = connected;
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return success;
		}

		/// <summary>
		/// Runs when a schedule fires. If the license is valid, it informs the client and queues
		/// the matching configuration. Otherwise it throws, which the catch below only logs.
		/// </summary>
		private void Scheduled_OnScheduleTriggered(ScheduleTriggeredEventArgs e)
		{
			try
			{
				if (this.bls.IsModuleLicenseValid)
				{
					if (this.Owner != null &&
						!this.Owner.IsDisposed &&
						this.Owner.HostedContract != null &&
						!this.Owner.HostedContract.IsDisposed &&
						this.Owner.HostedContract.CallbackProxy != null)
					{
						this.Owner.HostedContract.CallbackProxy.ScheduleTriggered(e);
					}

					// get the appropriate config with the id
					lock (this.Locker)
					{
						// An unknown id queues null; the loop discards null entries when it
						// reaches them.
						this.ProcessingQueue.Enqueue((from m in this.configs.Configurations where m.Id == e.TriggeredId select m).FirstOrDefault());
					}
				}
				else
					throw new Exception("License is invalid or expired");
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		/// <summary>
		/// Passes schedule status changes straight on to the client when the callback proxy is
		/// reachable.
		/// </summary>
		private void Scheduled_OnScheduleStatusUpdate(ScheduleStatusEventArgs e)
		{
			try
			{
				if (this.Owner != null &&
					!this.Owner.IsDisposed &&
					this.Owner.HostedContract != null &&
					!this.Owner.HostedContract.IsDisposed &&
					this.Owner.HostedContract.CallbackProxy != null)
				{
					this.Owner.HostedContract.CallbackProxy.ScheduleStatus(e);
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		/// <summary>
		/// Replaces all settings: writes the received set to the file, then restarts so
		/// StartProcessEngine loads it. The in-memory set is not updated directly.
		/// </summary>
		private async void HostedContract_OnSetConfigurations(PdfTaskConfigurations e)
		{
			try
			{
				PdfTaskConfigurations.SaveConfigurationsToCache(e, new FileInfo(DataDir + "Process.Server.settings"));

				await this.StopAll();
				this.StartProcessEngine();
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		/// <summary>
		/// Stops everything first so no task runs while the list changes, then merges or adds the
		/// configuration, saves, and starts again from the saved file.
		/// </summary>
		private async void HostedContract_OnSetConfiguration(PdfTaskConfiguration e)
		{
			try
			{
				await this.StopAll();

				// An existing configuration with the same id is updated in place with Merge rather
				// than replaced.
				var existing = (from m in this.configs.Configurations where m.Id == e.Id select m).FirstOrDefault();
				if (existing != null)
				{
					existing.Merge(e);
				}
				else
				{
					this.configs.Configurations.Add(e);
				}

				// save our configurations
				PdfTaskConfigurations.SaveConfigurationsToCache(this.configs, new FileInfo(DataDir + "Process.Server.settings"));
				this.StartProcessEngine();
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}
		/// <summary>
		/// Queues one configuration for a run now and shows "Queued" at 1 of 100 on the client.
		/// With an invalid license it shows "License invalid" at 100 of 100 and throws, which is
		/// only logged.
		/// </summary>
		private void HostedContract_OnRunImmediately(String id)
		{
			try
			{
				if (this.bls.IsModuleLicenseValid)
				{
					// set the queued status to our front-end
					this.SendProgress(new PrisaTor.IPC.Tasks.ProgressEventArgs()
					{
						Current = 1,
						Total = 100,
						CurrentActionText = "Queued",
						JobId = id,
						Sender = null,
						Title = "PDF task"
					});

					lock (this.Locker)
					{
						this.ProcessingQueue.Enqueue((from m in this.configs.Configurations where m.Id == id select m).FirstOrDefault());
					}
				}
				else
				{
					this.SendProgress(new PrisaTor.IPC.Tasks.ProgressEventArgs()
					{
						Current = 100,
						Total = 100,
						CurrentActionText = "License invalid",
						JobId = id,
						Sender = null,
						Title = "PDF task"
					});
					throw new Exception("License is invalid or expired");
				}
					
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}
		/// <summary>
		/// Has an empty body, so status requests get no response.
		/// </summary>
		private void HostedContract_OnGetStatus(String id)
		{
		}
		/// <summary>
		/// The Get handlers read under Locker and return null if an exception is thrown.
		/// </summary>
		private Connectivity HostedContract_OnGetConnection(String id)
		{
			try
			{
				lock (this.Locker)
				{
					return (from m in this.configs.Connections where m.ConnectionId == id select m).FirstOrDefault();
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return null;
		}
		private List<String> HostedContract_OnGetConnectionIds()
		{
			try
			{
				lock (this.Locker)
				{
					return (from m in this.configs.Connections select m.ConnectionId).ToList();
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return null;
		}
		/// <summary>
		/// Returns the engine's current settings object; the lock guards only the read of the
		/// field.
		/// </summary>
		private PdfTaskConfigurations HostedContract_OnGetConfigurations()
		{
			try
			{
				lock (this.Locker)
				{
					return this.configs;
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return null;
		}
		private List<String> HostedContract_OnGetConfigurationIds()
		{
			try
			{
				lock (this.Locker)
				{
					return (from m in this.configs.Configurations select m.Id).ToList();
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return null;
		}
		private PdfTaskConfiguration HostedContract_OnGetConfiguration(String id)
		{
			try
			{
				lock (this.Locker)
				{
					return (from m in this.configs.Configurations where m.Id == id select m).FirstOrDefault();
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
			return null;
		}
		/// <summary>
		/// Stops everything, removes the configuration with that id, saves and restarts. A missing
		/// id gives Remove(null), which is caught and logged so the save and restart still happen.
		/// </summary>
		private async void HostedContract_OnDeleteConfiguration(String id)
		{
			try
			{
				await this.StopAll();

				// removed the configuration
				try
				{
					this.configs.Configurations.Remove((from m in this.configs.Configurations where m.Id == id select m).FirstOrDefault());
				}
				catch (Exception ex)
				{
					TraceLogger.Error(ex);
				}
				// save our configurations
				PdfTaskConfigurations.SaveConfigurationsToCache(this.configs, new FileInfo(DataDir + "Process.Server.settings"));
				this.StartProcessEngine();
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}
		/// <summary>
		/// Cancels a job in two places. Queued entries with that id are flagged IsCanceled so the
		/// loop skips them, and running tasks for that configuration get Cancel.
		/// </summary>
		private void HostedContract_OnCancelJob(String id)
		{
			try
			{
				lock (this.Locker)
				{
					// cancel any tasks pending completion
					try
					{

						(from m in this.ProcessingQueue where m.Id == id select m).Select(m => { m.IsCanceled = true; return m; }).ToList();
					}
					catch (Exception ex)
					{
						TraceLogger.Error(ex);
					}
				}
				// cancel any tasks in execution	
				try
				{
					// The query is lazy and is run by the foreach; Where never returns null, so an
					// id with no running task just does nothing.
					var itms = (from m in this.CurrentlyProcessing where m.ProcessingPdfTask.Configuration.Id == id select m);
					if (itms != null)
					{
						foreach (var itm in itms)
						{
							itm.Cancel();
						}
					}
				}
				catch (Exception ex)
				{
					TraceLogger.Error(ex);
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		
		/// <summary>
		/// Every license message goes to the debug and information traces; only messages about a
		/// missing valid license are also logged as errors.
		/// </summary>
		private void licenseMessage(String message)
		{
			TraceLogger.Debug(message);
			TraceLogger.Information(message);
			// we don't want to generate a message on every entry until it expires, but we will on items that are archived or not found.
			if (message.Contains("does not have a valid license"))
				TraceLogger.Error(new Exception(message));
		}

		/// <summary>
		/// Logs a license failure at debug, information and error level.
		/// </summary>
		private void licenseError(Exception ex)
		{
			TraceLogger.Debug(ex.ToString());
			TraceLogger.Information(ex.ToString());
			TraceLogger.Error(ex);
		}
		/// <summary>
		/// Main loop that runs on the LongRunning task until its token is cancelled. Each pass
		/// starts at most one queued configuration, sleeps 500 ms, and blocks when more than five
		/// tasks are running. Exceptions other than cancellation are logged and the loop keeps
		/// going.
		/// </summary>
		private void Processing(CancellationToken ct)
		{
			while (true)
			{
				try
				{
					// This is the only way out of the loop: the token cancelled by StopAll or
					// Dispose makes this throw, and the catch below breaks.
					ct.ThrowIfCancellationRequested();

					// only dequeue when no task of the same configuration is still processing
					PdfTaskConfiguration deq = null;
					lock (this.Locker)
					{
						if (this.ProcessingQueue.Count > 0)
						{
							// Only the head is examined. While a task for that configuration is
							// still running, the head stays in place and every entry behind it
							// waits too, so one configuration never runs twice at once.
							var peek = this.ProcessingQueue.Peek();
							if (peek == null)
								this.ProcessingQueue.Dequeue();
							else if ((from m in this.CurrentlyProcessing where m.ProcessingPdfTask.Configuration.Id == peek.Id select m).Count() <= 0)
								deq = this.ProcessingQueue.Dequeue();
						}
					}
					if (deq != null)
					{
						// A cancelled entry is dropped without running, and the flag is cleared
						// below so the next trigger for that configuration runs normally.
						if (!deq.IsCanceled)
						{
							// A per-run token source kept in ProcessingTask and passed to the
							// task, so one run can be cancelled without touching the engine's
							// token.
							CancellationTokenSource runTokenSource = new CancellationTokenSource();

						
							PdfTask tsk = new PdfTask(deq);
							tsk.OnProgress += this.SendProgress;

							ProcessingTask p = new ProcessingTask(tsk, runTokenSource);
							lock (this.Locker)
							{
								this.CurrentlyProcessing.Add(p);
							}
							// The callback runs when the task finishes. It reports "Idle" on
							// completion, or the status name otherwise, removes the entry from
							// CurrentlyProcessing so the same configuration can be dequeued again,
							// then unhooks progress and disposes the task.
							var task = tsk.ExecuteTaskAsync((e) =>
							{							
								try
								{
									if (e.CompletionStatus == TaskCompletionStatus.Completed)
									{
										this.SendProgress(new PrisaTor.IPC.Tasks.ProgressEventArgs()
										{
											Current = 0,
											Total = 100,
											CurrentActionText = "Idle",
											JobId = e.CompletedTask.Configuration.Id,
											Sender = e.CompletedTask.Configuration,
											Title = "PDF task"
										});
									}
									else
									{
										this.SendProgress(new PrisaTor.IPC.Tasks.ProgressEventArgs()
										{
											Current = 0,
											Total = 100,
											CurrentActionText = e.CompletionStatus.ToString(),
											JobId = e.CompletedTask.Configuration.Id,
											Sender = e.CompletedTask.Configuration,
											Title = "PDF task"
										});
									}
									// remove from our currently processing task because we want to check it hasn't been inserted again!!!
									lock (this.Locker)
									{
										// Matching uses the task's own Id, so only this run's
										// entry is removed even if another entry has the same
										// configuration.
										this.CurrentlyProcessing.Remove((from m in this.CurrentlyProcessing where m.ProcessingPdfTask.Id == e.CompletedTask.Id select m).FirstOrDefault());
									}
									// clean up our task
									((PdfTask)e.CompletedTask).OnProgress -= this.SendProgress;
									e.CompletedTask.Dispose();

								}
								catch (Exception ex)
								{
									TraceLogger.Error(ex);
								}
							}, runTokenSource.Token, this.configs.Connections);

							// add our running task
							tsk.RunningTask = task;
						}
						// Reset for both paths, so a cancel flag affects only the entry that was
						// queued when the cancel arrived.
						deq.IsCanceled = false;
					}
				}
				catch (OperationCanceledException)
				{
					break;
				}
				catch (Exception ex)
				{
					TraceLogger.Error(ex);
				}
				// to save cpu processing usage and prevent backlog from creaping in..  every half second
				Thread.Sleep(500);

				// wait for our tasks to be completed if more than 5 are
				// currently processing before we continue to queue other tasks to be processed.
				Task[] t = null;
				// Throttle: with 6 or more tasks running, a snapshot of their tasks is taken and
				// the loop waits until all of them finish. With 6 running, nothing new is dequeued
				// until all 6 complete.
				try
				{
					lock (this.CurrentlyProcessing)
					{
						if (this.CurrentlyProcessing.Count > 5)
						{
							t = this.CurrentlyProcessing.Select(m => m.ProcessingPdfTask.RunningTask).ToArray();
						}
					}
				}
				catch (Exception ex)
				{
					TraceLogger.Error(ex);
				}
				// do not process any connections while we are busy
				try
				{
					if (t != null && t.Length > 0)
					{
						// Blocks the loop thread; errors from the awaited tasks are logged here
						// rather than ending the loop.
						Task.WhenAll(t).GetAwaiter().GetResult();
					}
				}
				catch (Exception ex)
				{
					TraceLogger.Error(ex);
				}
			}
		}


		/// <summary>
		/// Forwards progress to the client only while the owner, contract and proxy are present and
		/// not disposed; callback errors are logged and swallowed.
		/// </summary>
		private void SendProgress(PrisaTor.IPC.Tasks.ProgressEventArgs e)
		{
			try
			{
				if (this.Owner != null &&
					!this.Owner.IsDisposed &&
					this.Owner.HostedContract != null &&
					!this.Owner.HostedContract.IsDisposed &&
					this.Owner.HostedContract.CallbackProxy != null)
				{
					this.Owner.HostedContract.CallbackProxy.StatusUpdate(e);
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Error(ex);
			}
		}

		public Boolean IsDisposed { get; private set; }

		/// <summary>
		/// With disposing true, it stops every schedule, cancels the loop token, waits for running
		/// tasks, unsubscribes the contract events listed below and stops the license service.
		/// IsDisposed is set in both cases.
		/// </summary>
		protected void Dispose(Boolean disposing)
		{
			if (disposing && !IsDisposed)
			{
				// release our objects
				if (this.configs != null)
				{
					foreach (var itm in this.configs.Configurations)
					{
						try
						{
							itm.Scheduled.StopSchedule();
						}
						catch (Exception ex)
						{
							TraceLogger.Error(ex);
						}
					}
				}
				// Cancelling ends the Processing loop at its next check; running tasks are waited
				// for just after.
				if (this.ts != null)
				{
					this.ts.Cancel();
				}

				// remove our references, so we don't unintentionally call this method again
				Task.WhenAll((from m in this.CurrentlyProcessing select m.ProcessingPdfTask.RunningTask).ToArray()).GetAwaiter().GetResult();

				this.Owner.HostedContract.OnCancelJob -= HostedContract_OnCancelJob;
				this.Owner.HostedContract.OnDeleteConfiguration -= HostedContract_OnDeleteConfiguration;
				this.Owner.HostedContract.OnGetConfiguration -= HostedContract_OnGetConfiguration;
				this.Owner.HostedContract.OnGetConfigurations -= HostedContract_OnGetConfigurations;
				this.Owner.HostedContract.OnGetStatus -= HostedContract_OnGetStatus;
				this.Owner.HostedContract.OnRunImmediately -= HostedContract_OnRunImmediately;
				this.Owner.HostedContract.OnSetConfiguration -= HostedContract_OnSetConfiguration;
				this.Owner.HostedContract.OnSetConfigurations -= HostedContract_OnSetConfigurations;

				try
				{
					this.bls.Stop();
				}
				catch { }
			}
			IsDisposed = true;
		}

		/// <summary>
		/// The finalizer passes false, so it only marks the object disposed and releases nothing.
		/// </summary>
		~ProcessEngine()
		{
			Dispose(false);
		}

		/// <summary>
		/// SuppressFinalize skips the finalizer once cleanup has run here.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Guards ProcessingQueue, CurrentlyProcessing and configs, which are shared by the loop
		/// thread, the schedule handlers and the contract handlers.
		/// </summary>
		private object Locker = new object();
		private PdfServiceHost Owner;
		/// <summary>
		/// Settings loaded from the cache file by each StartProcessEngine call and saved back by
		/// the handlers that change them.
		/// </summary>
		private PdfTaskConfigurations configs;
		/// <summary>
		/// Configurations waiting to run, in FIFO order; null entries are possible and are
		/// discarded by the loop.
		/// </summary>
		private Queue<PdfTaskConfiguration> ProcessingQueue;
		/// <summary>
		/// Tasks started by the loop and not yet completed; an entry is removed by its own
		/// completion callback.
		/// </summary>
		private List<ProcessingTask> CurrentlyProcessing;
		private Task procTask;
		/// <summary>
		/// Token for the Processing loop, replaced on every StartProcessEngine call and cancelled
		/// by StopAll and Dispose.
		/// </summary>
		private CancellationTokenSource ts = new CancellationTokenSource();
		/// <summary>
		/// Folder under the common application data path that holds the settings file; the trailing
		/// backslash lets file names be appended directly.
		/// </summary>
		private String DataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
			@"\DwAddons\Process Server\";
	}
}
