/*
 * Runs a desktop manager for a background service reached through PdfServiceClient: it lists the
 * job configurations and connections the service returns and lets the user add, edit, delete, run
 * or stop them. Client events arrive off the UI thread, so every method that touches controls
 * marshals with Invoke or BeginInvoke and guards the list panels with ControlLock. A refresh runs
 * TryGetConfigurations to fill the shared Configurations cache, then LoadConfigurations to rebuild
 * the lists from it. On Closed or Faulted the old client is unhooked, disposed and replaced. A
 * separate long-running loop shows the Windows service state as an icon until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PrisaTor.DocuWare.Api;
using PrisaTor.IPC.Tasks;
using PrisaTor.Licensing;
using PrisaTor.Security;
using JHInc.DevNet.Utils.UI.Listviews;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Extensions;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Server.Manager.ui;
using LorriTo.Process.Tasks.Pdf.Contracts;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using LorriTo.Process.Tasks.Pdf.Service;
using System.Security.Principal;

namespace LorriTo.Process.Server.Manager
{
    /// <summary>
    /// Selects the face SetPanel shows: the connecting screen with its busy image, the main status
    /// panel, or the connecting screen with the busy image hidden and the text Faulted!.
    /// </summary>
    enum PanelFace
    {
        ConnectionPanel=0,
        StatusPanel,
        ConnectionPanelFailed
    }

    public partial class frmMain : Form
    {
        /// <summary>
        /// The current service connection. InitializeClient replaces it on every reconnect, so
        /// handlers read this field each time they need it and do not keep their own reference.
        /// </summary>
        PdfServiceClient Client;
        /// <summary>
        /// Cache of what TryGetConfigurations last fetched, read by LoadConfigurations, the sort
        /// and the edit dialogs. Handlers that change data set it to null, and their polling loops
        /// treat its becoming non-null again as the sign that a refresh has run.
        /// </summary>
        PdfTaskConfigurations Configurations = null;
        /// <summary>
        /// Static, so it is one lock shared by every frmMain instance; it serializes clearing and
        /// adding list controls.
        /// </summary>
        static object ControlLock = new object();
        /// <summary>
        /// Backing field of Sorting; lblSortOrder_Click reads it to pick the next state.
        /// </summary>
        SortDirection _sort = SortDirection.None;
        /// <summary>
        /// Cancelled in frmMain_FormClosing to end serviceStateUpdater, which checks the token
        /// after each poll.
        /// </summary>
        CancellationTokenSource _taskTokenSource = new CancellationTokenSource();
        // Callbacks arrive on the thread pool: one refresh at a time, so lists are not filled twice or stale.
        readonly SemaphoreSlim _refresh = new SemaphoreSlim(1);

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts service polling, fills the version labels, shows the connecting screen, enables
        /// service control only for an elevated administrator, then connects. Any exception here
        /// ends the application.
        /// </summary>
        private async void frmMain_Load(object sender, EventArgs e)
        {
            // Tracing starts off, which matches cbEnableDebug starting unchecked; that check box
            // switches it to Verbose.
            TraceLogger.ts.Switch.Level = System.Diagnostics.SourceLevels.Off;     
            TraceLogger.Information("Initializing Process Server UI");
            
            //begin polling for the status of the service process
            Task.Factory.StartNew(()=> 
            { 
                // LongRunning asks for a dedicated thread, because serviceStateUpdater loops with
                // Thread.Sleep until cancelled. The task is not awaited, so Load goes on at once.
                // The token passed to StartNew only stops the task from starting if it is already
                // cancelled; the loop checks the token itself.
                serviceStateUpdater(); 
            }, _taskTokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            
            try
            {
                _sort = SortDirection.None;
                // The field is set directly rather than through the Sorting setter, so no
                // LoadConfigurations runs before a client exists.
                lblSortDisplay.Text = "";

                lblProductName.Text = $"{System.Windows.Forms.Application.ProductName}";
                // The file version comes from the file's version resource and the next label from
                // the assembly version; the two can differ, so both are shown.
                lblProductVersion.Text = $"[{FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion}]";
                lblRTMVersion.Text = $"[{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()}]";
                // The connecting screen stays up until LoadConfigurations switches to StatusPanel.
                SetPanel(PanelFace.ConnectionPanel);
                
                
                // Service start and stop stay disabled and the shield label visible unless both
                // IsAdministrator and IsElevatedAdministrator return true; clicking the shield
                // relaunches the program elevated.
                pnlService.Enabled = false;
                lblServiceUAC.Visible = true;
                var user = WindowsIdentity.GetCurrent();
                if (user.IsAdministrator() && user.IsElevatedAdministrator())
                {
                    pnlService.Enabled = true;
                    lblServiceUAC.Visible = false;
                }
                // InitializeClient waits 5 s before connecting. Because Load is async, the handler
                // returns at this await and the form is shown meanwhile.
                await this.InitializeClient();
                

            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
                // Application.Exit closes the open forms and stops the message loops, so a failure
                // during setup ends the program instead of leaving a half-built window.
                Application.Exit();

            }
        }

        /// <summary>
        /// Relaunches this executable elevated through the runas verb with the argument uac, then
        /// hides this window, disposes the client and exits so that only the elevated copy remains.
        /// The test is a plain substring check over the whole command line, so an instance started
        /// with uac does not relaunch again.
        /// </summary>
        void lblServiceUAC_Click(object sender, EventArgs e)
        {
            var args = System.Environment.CommandLine;
            if (!args.Contains("uac"))
            {
                try
                {
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.FileName = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    // runas makes the shell show the UAC prompt. If the user declines it, Start
                    // throws and the empty outer catch leaves this instance running as before.
                    proc.StartInfo.Verb = "runas";
                    proc.StartInfo.Arguments = "uac";
                    proc.Start();
                    this.Hide();
                    try
                    {
                        if (this.Client != null)
                        {
                            this.Client.Dispose();
                        }
                    }
                    catch(Exception ) {}
                    // Environment.Exit ends the process at once, so FormClosing does not run and
                    // the explicit Dispose above is the only cleanup the client gets.
                    Environment.Exit(0);
                }
                catch (Exception ) { }
            }
        }

        /// <summary>
        /// Switches between the connecting screen and the main panel from any thread. It does
        /// nothing before the window handle exists or after disposal, so early or late callbacks
        /// are dropped instead of throwing.
        /// </summary>
        private void SetPanel(PanelFace e)
        {
            try
            {
                if (IsDisposed) return;
                if (!IsHandleCreated) return;
                // Invoke blocks the calling thread until the UI thread has run this method again
                // with the same value.
                if (InvokeRequired) { Invoke(new GenericDelegateHandler<PanelFace>(SetPanel), e); return; }

                switch (e)
                {
                    case PanelFace.ConnectionPanel:
                        pbConnectBusy.Visible = true;
                        lblConnecting.Text = "Connecting to hosted service...";
                        // pnlConnecting and pnlMain are both children of pnlHostCenter;
                        // BringToFront with Fill makes the chosen one cover the other.
                        pnlConnecting.BringToFront();
                        pnlConnecting.Dock = DockStyle.Fill;
                        break;

                    case PanelFace.StatusPanel:
                        pnlMain.BringToFront();
                        pnlMain.Dock = DockStyle.Fill;
                        // The key passed to Select must equal one of the button Keys set in
                        // InitializeComponent; without a current selection Job status is chosen.
                        if (menuGridButtonsMain.SelectedItem != null)
                        {
                            menuGridButtonsMain.Select(menuGridButtonsMain.SelectedItem.Key);
                        }
                        else
                        {
                            menuGridButtonsMain.ClearSelected();
                            menuGridButtonsMain.Select("Job status");
                        }
                        break;
                    case PanelFace.ConnectionPanelFailed:
                        pnlConnecting.BringToFront();
                        pnlConnecting.Dock = DockStyle.Fill;
                        pbConnectBusy.Visible = false;
                        // Only the busy image and this text change; lblConnectingStatus keeps
                        // whatever SetConnectingStatusText last wrote, such as Connection
                        // faulted....
                        lblConnecting.Text = "Faulted!";
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }


        /// <summary>
        /// Builds a new client, hooks all eight events and connects on a pool thread after a fixed
        /// 5 s pause. Every reconnect from Client_Closed and Client_Faulted comes through here, so
        /// attempts are at least 5 s apart. A failure, including one thrown by Connect, is only
        /// logged, and this method starts no further retry.
        /// </summary>
        async Task InitializeClient()
        {
            try
            {
                Client = new LorriTo.Process.Tasks.Pdf.Service.PdfServiceClient();
                // These eight subscriptions must match the eight removals in Client_Closed and
                // Client_Faulted; an event added here without its removal there would keep a
                // disposed client wired to the form.
                Client.Closed += Client_Closed;
                Client.Opened += Client_Opened;
                Client.Faulted += Client_Faulted;
                Client.OnScheduleStatus += Client_OnScheduleStatus;
                Client.OnStatusUpdate += Client_OnStatusUpdate;
                Client.OnScheduleTriggered += Client_OnScheduleTriggered;
                Client.OnConfigurations += Client_OnConfigurations;
                Client.OnConfiguration += Client_OnConfiguration;

                SetConnectingStatusText("Initializing connection...");

                
                await Task.Run(() => 
                { 
                    // The sleep runs on a pool thread, so the window stays responsive during the
                    // pause.
                    System.Threading.Thread.Sleep(5000);
                    Client.Connect(new ProcessEventArgs() );
                });

            }
            catch (Exception ex )
            { TraceLogger.Error(ex); }
        }

        /// <summary>
        /// A single-configuration notice is ignored; only the full-set event below triggers a
        /// refresh.
        /// </summary>
        private void Client_OnConfiguration(PdfTaskConfiguration e)
        {
        }

        /// <summary>
        /// The payload is ignored: the handler refetches everything through TryGetConfigurations,
        /// whose semaphore keeps refreshes one at a time.
        /// </summary>
        private async void Client_OnConfigurations(PdfTaskConfigurations e)
        {
            try
            {
                await TryGetConfigurations();
                
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Marks every job control whose configuration id equals TriggeredId as Queued at 1 of 100;
        /// if two controls share that id, both are marked.
        /// </summary>
        private void Client_OnScheduleTriggered(ScheduleTriggeredEventArgs e)
        {
            try
            {
                foreach(var uic in this.pnlWorkflowStatus.Controls)
                {
                    // pnlWorkflowStatus only gets children from LoadConfiguration, all of them
                    // JobStatusCntl, so the as-cast yields a control here.
                    var job = uic as ui.JobStatusCntl;
                    if (job.Configuration.Id == e.TriggeredId)
                    {
                        job.SetProgress("Queued", 1, 100);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
                
            }
        }

        /// <summary>
        /// Routes a progress report to the control or controls whose configuration id equals JobId;
        /// a report for an id not on screen, for example during a reload, is dropped.
        /// </summary>
        private void Client_OnStatusUpdate(ProgressEventArgs e)
        {
            try
            {
                foreach (var uic in this.pnlWorkflowStatus.Controls)
                {
                    var job = uic as ui.JobStatusCntl;
                    if (job.Configuration.Id == e.JobId)
                    {
                        job.SetProgress(e.CurrentActionText, e.Current, e.Total);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);

            }
        }

        /// <summary>
        /// Hands the same schedule event to every job control; no id filtering happens here.
        /// </summary>
        private void Client_OnScheduleStatus(ScheduleStatusEventArgs e)
        {
            try
            {
                foreach (var uic in this.pnlWorkflowStatus.Controls)
                {
                    var job =  uic as ui.JobStatusCntl;
                    job.SetScheduleStatus(e);
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);

            }
        }

        private void Client_OnPing()
        {
        }

        /// <summary>
        /// Shows the failed face, then on a pool thread unhooks, disposes and replaces the client.
        /// Unhooking before Dispose means a Closed or Faulted raised by the old client from then on
        /// cannot reach these handlers and start another reconnect.
        /// </summary>
        private void Client_Faulted(object sender, EventArgs e)
        {
            try
            {
                SetConnectingStatusText("Connection faulted...");
                SetPanel(PanelFace.ConnectionPanelFailed);
                // Task.Run keeps Dispose and the 5 s wait in InitializeClient off the thread that
                // raised the event; the task is not awaited.
                Task.Run(async () =>
                {
                    Client.Closed -= Client_Closed;
                    Client.Opened -= Client_Opened;
                    Client.Faulted -= Client_Faulted;
                    Client.OnScheduleStatus -= Client_OnScheduleStatus;
                    Client.OnStatusUpdate -= Client_OnStatusUpdate;
                    Client.OnScheduleTriggered -= Client_OnScheduleTriggered;
                    Client.OnConfigurations -= Client_OnConfigurations;
                    Client.OnConfiguration -= Client_OnConfiguration;

                    Client.Dispose();
                    await this.InitializeClient();
                });
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Runs on the client's thread: shows Connected, turns on the busy job label, then posts
        /// ClientConnected to the UI thread with BeginInvoke, which returns without waiting.
        /// </summary>
        private void Client_Opened(object sender, EventArgs e)
        {
            try
            {
                SetConnectingStatusText("Connected...");
                if (IsDisposed) return;
                if (!IsHandleCreated) return;
                // LoadConfigurations turns this label off again once the lists are rebuilt.
                SetBusyJobIndicator(true);
                BeginInvoke(new MethodInvoker(ClientConnected));
                
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Same teardown and reconnect as Client_Faulted, but it shows the connecting face with its
        /// busy image rather than the failed face.
        /// </summary>
        private void Client_Closed(object sender, EventArgs e)
        {
            try
            {
                SetConnectingStatusText("Connection closed...");
                SetPanel(PanelFace.ConnectionPanel);
                Task.Run(async () =>
                {
                    Client.Closed -= Client_Closed;
                    Client.Opened -= Client_Opened;
                    Client.Faulted -= Client_Faulted;
                    Client.OnScheduleStatus -= Client_OnScheduleStatus;
                    Client.OnStatusUpdate -= Client_OnStatusUpdate;
                    Client.OnScheduleTriggered -= Client_OnScheduleTriggered;
                    Client.OnConfigurations -= Client_OnConfigurations;
                    Client.OnConfiguration -= Client_OnConfiguration;

                    Client.Dispose();
                    await this.InitializeClient();
                    
                });
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Tries the get configurations.
        /// </summary>
        async Task TryGetConfigurations()
        {
            // Callers wait here in turn, so refreshes from OnConfigurations, the refresh label,
            // ClientConnected and the polling fallbacks never overlap; the finally block releases
            // the semaphore even when the fetch throws.
            await _refresh.WaitAsync();
            try
            {
                // The lists are emptied before the fetch, so nothing stale stays on screen while
                // the service calls run.
                ClearConfigurations();
                await Task.Run(() =>
                {
                    // The cache becomes a new, empty object as soon as this runs, before any item
                    // arrives; the polling loops in the edit and delete handlers stop waiting at
                    // that moment.
                    Configurations = new PdfTaskConfigurations()
                    {
                        Configurations = new List<PdfTaskConfiguration>(),
                        Connections = new List<Connectivity>()
                    };

                    // One service call per id. A null id list or a null item is skipped, so a
                    // missing entry simply does not appear; for example ids 4, 7 and 9 where 7
                    // returns null leave two configurations.
                    var ids = Client.GetConfigurationIds();
                    if (ids != null)
                    {
                        foreach (var id in ids)
                        {
                            PdfTaskConfiguration tmp = Client.GetConfigurationById(id);
                            if (tmp != null)
                            {
                                Configurations.Configurations.Add(tmp);
                            }

                        }
                    }

                    var connectionids = Client.GetConnectionIds();
                    if (connectionids != null)
                    {
                        foreach(var id in connectionids)
                        {
                            var tmp = Client.GetConnection(id);
                            if (tmp != null)
                            { Configurations.Connections.Add(tmp); }
                        }
                    }
                });

                // Rebuilds both lists from the cache just filled; this still runs inside the
                // semaphore.
                await LoadConfigurations();
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
            finally { _refresh.Release(); }
        }

        /// <summary>
        /// Writes the line under the connecting message from any thread, and does nothing before
        /// the handle exists or after disposal.
        /// </summary>
        void SetConnectingStatusText(string status)
        {
            try
            {
                if (IsDisposed) return;
                if (!IsHandleCreated) return;
                if (InvokeRequired) { Invoke(new LabelUpdateHandler(SetConnectingStatusText), status); return; }


                lblConnectingStatus.Text = status;
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Posted by Client_Opened, so it runs on the UI thread and the 500 ms sleep freezes the
        /// window for that time. The await then lets TryGetConfigurations fetch on the pool while
        /// the window stays responsive.
        /// </summary>
        async void ClientConnected()
        {
            // NOTE: seems to need a brief delay for reliability
            System.Threading.Thread.Sleep(500);
            SetConnectingStatusText("Requesting configurations...");
            
            await TryGetConfigurations();
            
        }


        /// <summary>
        /// Rebuilds both lists from the cache without calling the service. The work runs on a pool
        /// thread and each control is marshaled separately, so items appear one Invoke at a time.
        /// It does not take the refresh semaphore, because the Sorting setter calls it directly.
        /// </summary>
        async Task LoadConfigurations()
        {
            await Task.Run(() =>
            {

                try
                {
                    // When called from Sorting this is the only clear, so without it every sort
                    // change would stack a second set of controls under the first.
                    ClearConfigurations();


                    // A null cache, as the edit handlers leave it while waiting, gives empty lists
                    // but still switches to the status panel below.
                    if (Configurations != null)
                    {
                        var source = Configurations.Configurations;
                        // Names are compared with the default culture-aware string comparer. For
                        // example Letters, Archive, Invoices loads as Archive, Invoices, Letters
                        // for Ascending and the reverse for Descending; None keeps the order the
                        // ids came from the service.
                        switch(Sorting)
                        {
                            case SortDirection.Ascending:
                                source = Configurations.Configurations.OrderBy(m => m.Name).ToList();
                                break;
                            case SortDirection.Descending:
                                source = Configurations.Configurations.OrderByDescending(m => m.Name).ToList();
                                break;
                            case SortDirection.None:
                            default:
                                //no sorting;
                                break;
                        }
                        // Each LoadConfiguration brings its new control to the front of the
                        // z-order, and Dock Top lays out from the back, so items stack top to
                        // bottom in this loop's order.
                        foreach (var c in source)
                        {
                            LoadConfiguration(c);
                        }

                        // Connections are never sorted; they keep the service's order.
                        foreach (var nc in Configurations.Connections)
                        {
                            LoadConnection(nc);
                        }
                    }

                    // The main panel first appears only after a load has run, even one that added
                    // nothing.
                    SetPanel(PanelFace.StatusPanel);

                }
                catch (Exception ex)
                {
                    TraceLogger.Error(ex);
                }
            });

            // Runs after the pool work ends, also when it failed, since the inner catch swallows
            // every error.
            SetBusyJobIndicator(false);
        }

        /// <summary>
        /// Empties the job, connection and stamp lists on the UI thread, first unhooking the events
        /// each control was given in LoadConfiguration or LoadConnection, so removed controls can
        /// no longer call back into the form.
        /// </summary>
        void ClearConfigurations()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new MethodInvoker(ClearConfigurations));
                    return;
                }

                lock (ControlLock)
                {
                    // The foreach cast throws for any child that is not a JobStatusCntl; the catch
                    // then logs and the remaining steps are skipped.
                    foreach (ui.JobStatusCntl u in pnlWorkflowStatus.Controls)
                    {
                        u.DeleteConfigurationEvent -= Job_DeleteConfigurationEvent;
                        u.EditJobEvent -= Job_EditJobEvent;
                        u.RunImmediatelyEvent -= Job_RunImmediatelyEvent;
                        u.StopJobEvent -= Job_StopJobEvent;
                    }
                    pnlWorkflowStatus.Controls.Clear();

                    foreach (ui.ConnectionListItem u in pnlConnectionStatus.Controls)
                    {
                        u.OnEditConnection -= C_OnEditConnection;
                        u.OnDeleteConnection -= C_OnDeleteConnection;
                    }
                    pnlConnectionStatus.Controls.Clear();
                    pnlBatesStampsStatus.Controls.Clear();
                }

            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }
            
        }

        /// <summary>
        /// Adds one job control for a configuration on the UI thread and wires its four requests:
        /// delete, edit, run now and stop.
        /// </summary>
        void LoadConfiguration(PdfTaskConfiguration e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new PdfConfigurationHandler(LoadConfiguration), e);
                    return;
                }

                lock (ControlLock)
                {
                    JobStatusCntl c = new JobStatusCntl(e);
                    pnlWorkflowStatus.Controls.Add(c);
                    // These four subscriptions must stay in step with the removals in
                    // ClearConfigurations.
                    c.DeleteConfigurationEvent += Job_DeleteConfigurationEvent;
                    c.EditJobEvent += Job_EditJobEvent;
                    c.RunImmediatelyEvent += Job_RunImmediatelyEvent;
                    c.StopJobEvent += Job_StopJobEvent;
                    c.Dock = DockStyle.Top;
                    c.BringToFront();
                    // With the filter on, a disabled configuration is added hidden; with it off
                    // the control stays visible, so a reload keeps honoring the check box.
                    if (this.cbFilterDisabled.Checked)
                    {
                        c.Visible = e.IsEnabled;
                    }
                }
            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }
        }

        /// <summary>
        /// Asks the service to cancel the job for this configuration id; it is skipped when no live
        /// client exists, for example between a fault and the reconnect.
        /// </summary>
        void Job_StopJobEvent(object sender, JobStatusCntl e)
        {
            //Attempt to cancel a requested task
            try
            {
                if ((Client != null) && (!Client.IsDisposed))
                {
                    Client.CancelJob(e.Configuration.Id);
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Starts this configuration's job on the service at once, with the same live-client check.
        /// </summary>
        void Job_RunImmediatelyEvent(object sender, JobStatusCntl e)
        {
            try
            {
                if ((Client != null) && (!Client.IsDisposed))
                {
                    Client.RunImmediately(e.Configuration.Id);
                }
            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }
        }

        /// <summary>
        /// Opens editTask for this job. On OK it clears the lists, nulls the cache and saves, then
        /// waits on a pool thread for a refresh to refill the cache. The busy label goes off at the
        /// end whether the dialog was cancelled, the save failed or the wait ended.
        /// </summary>
        async void Job_EditJobEvent(object sender, JobStatusCntl e)
        {
            try
            {
                // The dialog receives the cache as it is now, which is null while an earlier
                // change is still waiting for its refresh.
                editTask frm = new editTask(Configurations, Client, e.Configuration.Id);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SetBusyJobIndicator(true);
                    PdfTaskConfiguration c = frm.CurrentConfiguration;
                    if ((Client != null) && (!Client.IsDisposed))
                    {
                        ClearConfigurations();
                        this.Configurations = null; //force an update after configuration change is saved

                    
                        // If this call throws, the outer catch logs it and the wait is skipped, so
                        // the lists stay empty until the next refresh.
                        Client.SaveConfiguration(c);

                        // poll the connection waiting for the new configuration.
                        //   don't update ui with current configuration if the updated
                        //   configuration is not returned to the ui form.
                        await Task.Run(async () =>
                        {

                            // Polls once a second. After the 16th sleep the count is 16 and passes
                            // 15, so if no refresh has set the cache by then, about 16 s in, the
                            // loop runs TryGetConfigurations itself and stops; a refresh in the
                            // meantime ends the loop at its while test.
                            var count = TimeSpan.FromSeconds(0);
                            do
                            {
                                Thread.Sleep(1000);
                                count = count.Add(TimeSpan.FromSeconds(1));
                                if (count.TotalSeconds > 15) //if after 15 seconds the configuration has not been refreshed
                                {
                                    //no need to keep trying to retry during the get configurations request
                                    if (this.Configurations != null) { break; }

                                    // Awaited inside the pool task, so the outer await also covers
                                    // this refresh before the busy label clears.
                                    await TryGetConfigurations();
                                    break;
                                }

                            } while (this.Configurations == null);
                        });

                    }
                }
            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }

            SetBusyJobIndicator(false);
        }

        /// <summary>
        /// Deletes a configuration after Yes; No and Cancel both do nothing. A failed delete is
        /// logged, but the wait below still runs because the cache was already nulled.
        /// </summary>
        async void Job_DeleteConfigurationEvent(object sender, JobStatusCntl e)
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show(this, "Are you sure you want to delete the configuration " + e.Configuration.Name, "Confirm Deletion", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    SetBusyJobIndicator(true);
                    if ((Client != null) && (!Client.IsDisposed))
                    {
                        try
                        {
                            ClearConfigurations();
                            this.Configurations = null;//force an update after configuration change is saved
                            Client.DeleteConfiguration(e.Configuration.Id);
                        }
                        catch (Exception ex)
                        {
                            TraceLogger.Error(ex);
                        }
                        
                        // poll the connection waiting for the new configuration.
                        //   don't update ui with current configuration if the updated
                        //   configuration is not returned to the ui form.
                        await Task.Run(async () =>
                        {

                            // Same one-second polling with a fallback refresh after about 16 s as
                            // in Job_EditJobEvent.
                            var count = TimeSpan.FromSeconds(0);
                            do
                            {
                                Thread.Sleep(1000);
                                count = count.Add(TimeSpan.FromSeconds(1));
                                if (count.TotalSeconds > 15) //if after 15 seconds the configuration has not been refreshed
                                {
                                    //no need to keep trying to retry during the get configurations request
                                    if (this.Configurations != null) { break; }

                                    await TryGetConfigurations();
                                    break;
                                }

                            } while (this.Configurations == null);
                        });

                    }
                }
            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }
            SetBusyJobIndicator(false);
        }

       

        /// <summary>
        /// Adds one connection row on the UI thread; its two subscriptions must match the removals
        /// in ClearConfigurations.
        /// </summary>
        void LoadConnection(Connectivity e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new GenericDelegateHandler<Connectivity>(LoadConnection), e);
                    return;
                }

                lock (ControlLock)
                {
                    ConnectionListItem cli = new ConnectionListItem(e);
                    cli.OnEditConnection += C_OnEditConnection;
                    cli.OnDeleteConnection += C_OnDeleteConnection;
                    pnlConnectionStatus.Controls.Add(cli);
                    cli.Dock = DockStyle.Top;
                    cli.BringToFront();
                }
            }
            catch(Exception ex)
            { TraceLogger.Error(ex); }
        }

        /// <summary>
        /// Deletes a connection after Yes, then waits for a refresh and shows the Connections list
        /// again.
        /// </summary>
        async void C_OnDeleteConnection(Connectivity e)
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show(this, "Are you sure you want to delete the connection " + e.Name, "Confirm Deletion", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    SetBusyConnectionsIndicator(true);
                    if ((Client != null) && (!Client.IsDisposed))
                    {
                        try
                        {
                            ClearConfigurations();
                            this.Configurations = null;//force an update after configuration change is saved
                            Client.DeleteConnection(e);
                        }
                        catch (Exception ex)
                        {
                            TraceLogger.Error(ex);
                        }
                    }
                    // poll the connection waiting for the new configuration.
                    //   don't update ui with current configuration if the updated
                    //   configuration is not returned to the ui form.
                    await Task.Run(async () =>
                    {

                        // This wait runs even when no live client was found; the cache was then
                        // never nulled, so the loop ends at its first while test after one second.
                        var count = TimeSpan.FromSeconds(0);
                        do
                        {
                            Thread.Sleep(1000);
                            count = count.Add(TimeSpan.FromSeconds(1));
                            if (count.TotalSeconds > 15) //if after 15 seconds the configuration has not been refreshed
                            {
                                //no need to keep trying to retry during the get configurations request
                                if (this.Configurations != null) { break; }

                                await TryGetConfigurations();
                                break;
                            }

                        } while (this.Configurations == null);
                    });

                    // The code after the await resumes on the UI thread through the form's
                    // synchronization context, so touching the menu grid here is allowed.
                    menuGridButtonsMain.ClearSelected();
                    menuGridButtonsMain.Select("Connections");

                }
            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }

            SetBusyConnectionsIndicator(false);
        }

        /// <summary>
        /// Edits a connection only with a live client; saving goes through SetConnectionIfValid
        /// after the lists are cleared and the cache nulled.
        /// </summary>
        async void C_OnEditConnection(Connectivity e)
        {
            try
            {
                if ((Client != null) && (!Client.IsDisposed))
                {
                    editConnection frm = new editConnection(e);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SetBusyConnectionsIndicator(true);

                        try
                        {
                            ClearConfigurations();
                            this.Configurations = null;//force an update after configuration change is saved
                            
                            Client.SetConnectionIfValid(frm.Connection);
                            
                        }
                        catch (Exception ex)
                        {
                            TraceLogger.Error(ex);
                        }
                    }

                    // poll the connection waiting for the new configuration.
                    //   don't update ui with current configuration if the updated
                    //   configuration is not returned to the ui form.
                    await Task.Run(async () =>
                    {

                        // The wait also runs when the dialog was cancelled; the cache then stays
                        // set, so it ends after the first one-second sleep.
                        var count = TimeSpan.FromSeconds(0);
                        do
                        {
                            Thread.Sleep(1000);
                            count = count.Add(TimeSpan.FromSeconds(1));
                            if (count.TotalSeconds > 15) //if after 15 seconds the configuration has not been refreshed
                            {
                                //no need to keep trying to retry during the get configurations request
                                if (this.Configurations != null) { break; }

                                await TryGetConfigurations();
                                break;
                            }

                        } while (this.Configurations == null);
                    });

                }


                menuGridButtonsMain.ClearSelected();
                menuGridButtonsMain.Select("Connections");

            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }

            SetBusyConnectionsIndicator(false);
        }

        /// <summary>
        /// Cancels the service poller and disposes the current client; an error in either step is
        /// logged and does not stop the close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // serviceStateUpdater sees this at its next token check, which follows each 100 ms
                // poll.
                this._taskTokenSource.Cancel();

                if (this.Client != null)
                { this.Client.Dispose(); }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        private void menuGridButtonsMain_ListButtonChanged(object sender, SelectedListButtonChanged e)
        {
            try
            {
                // The strings must equal the Key values of the three buttons added in
                // InitializeComponent; any other key changes nothing. The Bates stamp button is
                // created disabled there.
                switch (e.SelectedItem.Key)
                {
                    case "Job status":
                        pnlJobStatus.Dock = DockStyle.Fill;
                        pnlJobStatus.BringToFront();
                        break;

                    case "Connections":

                        pnlConnections.Dock = DockStyle.Fill;
                        pnlConnections.BringToFront();
                        break;

                    case "Bates stamp":
                        pnlBatesStamps.Dock = DockStyle.Fill;
                        pnlBatesStamps.BringToFront();
                        break;
                }
            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }
        }

        /// <summary>
        /// Adds a connection only while the client reports IsConnected. Everything runs on the UI
        /// thread, including GetConfigurations when the cache is null, and unlike the edit handlers
        /// no wait for a refresh follows, so the lists stay empty until one runs, for example from
        /// OnConfigurations or the refresh label.
        /// </summary>
        async void btnAddConnection_Click(object sender, EventArgs e)
        {
            try
            {
                if ((Client != null) && (Client.IsConnected))
                {
                    if (Configurations == null)
                    {
                        
                        Configurations = Client.GetConfigurations();
                        
                    }
                    Connectivity c = new Connectivity();
                    // The proposed name numbers from the cached count: with two connections it is
                    // Connection [3]. Nothing here checks it against existing names.
                    c.Name = "Connection [" + (Configurations.Connections.Count + 1) + "]";

                    editConnection frm = new editConnection(c);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SetBusyConnectionsIndicator(true);
                        
                        try
                        {
                            c = frm.Connection;
                            ClearConfigurations();
                            Configurations = null;//force an update after configuration change is saved
                            Client.SetConnectionIfValid(c);
                        }
                        catch (Exception ex)
                        {
                            TraceLogger.Error(ex);
                        }
                    }

                    // Runs whether or not the dialog was accepted.
                    menuGridButtonsMain.Select("Connections");

                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
                // Unlike most handlers here, the failure is also shown to the user.
                MessageBox.Show(ex.Message);
            }
            SetBusyConnectionsIndicator(false);
        }

        /// <summary>
        /// Creates a job: editTask gets a null id for a new configuration, and the save follows the
        /// same clear-and-null steps as an edit, without the polling wait.
        /// </summary>
        async void btnAddConfigurationJob_Click(object sender, EventArgs e)
        {
            try
            {
                editTask frm = new editTask(Configurations, Client, null);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SetBusyJobIndicator(true);
                    PdfTaskConfiguration c = frm.CurrentConfiguration;
                    if ((Client != null) && (!Client.IsDisposed))
                    {
                        ClearConfigurations();
                        this.Configurations = null; //force an update
                        Client.SaveConfiguration(c);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
            SetBusyJobIndicator(false);
        }

        /// <summary>
        /// Shows or hides the busy image beside the job title from any thread; Invoke makes the
        /// caller wait until it is applied.
        /// </summary>
        private void SetBusyJobIndicator(bool busy)
        {
            try
            {
                if (this.InvokeRequired) { Invoke(new GenericDelegateHandler<bool>(SetBusyJobIndicator), busy); return; }

                lblBusyJobs.Visible = busy;

            }
            catch(Exception ex)
            { TraceLogger.Error(ex); }
        }

        /// <summary>
        /// Same as SetBusyJobIndicator, for the image beside the connections title.
        /// </summary>
        private void SetBusyConnectionsIndicator(bool busy)
        {
            try
            {
                if (this.InvokeRequired) { Invoke(new GenericDelegateHandler<bool>(SetBusyConnectionsIndicator), busy); return; }

                lblBusyConnections.Visible = busy;

            }
            catch (Exception ex)
            { TraceLogger.Error(ex); }
        }


        /// <summary>
        /// Polls the service every 100 ms on the dedicated thread from frmMain_Load and maps its
        /// state to an imageList2 index: 0 ServiceIntermediate, 1 ServiceNotAvailable, 2
        /// ServiceRunning, 3 ServiceStopped. serviceController1 is shared with the start and stop
        /// handlers on the UI thread.
        /// </summary>
        void serviceStateUpdater()
        {
            while (true)
            {
                try
                {
                    // Reading ServiceHandle opens the service; when the service cannot be found it
                    // throws InvalidOperationException, which the catch below turns into index 1.
                    if (serviceController1.ServiceHandle.IsInvalid)
                    {
                        SetServiceFlag(1);
                    }
                    else
                    {
                        // Refresh drops the cached Status so the next read queries the service
                        // again.
                        serviceController1.Refresh();
                        switch (serviceController1.Status)
                        {
                            case ServiceControllerStatus.Stopped:
                                SetServiceFlag(3);
                                break;

                            case ServiceControllerStatus.Running:
                                SetServiceFlag(2);
                                break;

                            // Any other state, such as StartPending, StopPending or Paused, shows
                            // the in-between icon.
                            default: //ServiceIntermediate
                                SetServiceFlag(0);

                                break;
                        }
                    }

                    // Checked after the update, so one more icon change can happen after the form
                    // starts closing.
                    _taskTokenSource.Token.ThrowIfCancellationRequested();

                }
                catch(OperationCanceledException)
                {
                    break;
                }
                catch (InvalidOperationException)
                {
                    
                    // After this the loop ends for good, and the icon stays at not available even
                    // if the service appears later.
                    SetServiceFlag(1);
                    break;
                    
                }
                catch (Exception ex)
                {
                    // Other errors only go to Trace, and polling continues.
                    Trace.WriteLine(ex.Message);
                }

                Thread.Sleep(100);
            }
        }

        void SetServiceFlag(short index)
        {
            // Invoke blocks the poller until the UI thread has set the image, so updates cannot
            // pile up.
            if (this.InvokeRequired)
            { Invoke(new Action<short>(SetServiceFlag), index); }
            else
            {
                lblServiceState.ImageIndex = index;
            }
            
        }

        /// <summary>
        /// Acts only when the service handle is valid and the service is not already running. An
        /// error from Start, for example without elevation, also ends in the message box.
        /// </summary>
        async void lblStartService_Click(object sender, EventArgs e)
        {
            try
            {
                if (!serviceController1.ServiceHandle.IsInvalid)
                {
                    if (serviceController1.Status != ServiceControllerStatus.Running)
                    {
                        // Waits for StartPending and then for Running, up to 15 s each, so about
                        // 30 s at most. A fast start can skip StartPending, so only a timeout on
                        // Running ends up in the message box below.
                        serviceController1.Start();

                        await Task.Run(() =>
                        {
                            try { serviceController1.WaitForStatus(ServiceControllerStatus.StartPending, TimeSpan.FromSeconds(15)); }
                            catch (System.ServiceProcess.TimeoutException) { }
                        });

                        await Task.Run(() =>
                        {
                            serviceController1.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(15));
                        });
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Acts only when the service handle is valid and the service is not already stopped; the
        /// waits run on pool threads so the window stays responsive.
        /// </summary>
        async void lblStopService_Click(object sender, EventArgs e)
        {
            try
            {
                if (!serviceController1.ServiceHandle.IsInvalid)
                {
                    if (serviceController1.Status != ServiceControllerStatus.Stopped)
                    {
                        // Waits for StopPending and then for Stopped, up to 15 s each. A fast stop
                        // can skip StopPending, so only a timeout on Stopped ends up in the
                        // message box below.
                        serviceController1.Stop();

                        await Task.Run(() =>
                        {
                            try { serviceController1.WaitForStatus(ServiceControllerStatus.StopPending, TimeSpan.FromSeconds(15)); }
                            catch (System.ServiceProcess.TimeoutException) { }
                        });

                        await Task.Run(()=>
                        {
                            serviceController1.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(15));
                        });
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void licenseActivator1_OnNoLicenseAvailableEvent(ref bool ignore)
        {
        }

        /// <summary>
        /// Setting a value updates the sort label and rebuilds the lists from the cache without
        /// calling the service.
        /// </summary>
        public SortDirection Sorting
        {
            get { return _sort; }
            set
            {
                _sort = value;

                switch (_sort)
                {
                    case SortDirection.None:
                        lblSortDisplay.Text = "";
                        break;
                    case SortDirection.Ascending:
                        lblSortDisplay.Text = "asc";
                        break;
                    case SortDirection.Descending:
                        lblSortDisplay.Text = "desc";
                        break;
                }

                // Not awaited, so the setter returns at once while a pool thread reloads, and the
                // rebuild is not serialized with TryGetConfigurations.
                LoadConfigurations();
            }
        }

        /// <summary>
        /// Each click cycles None, Ascending, Descending and back to None.
        /// </summary>
        private void lblSortOrder_Click(object sender, EventArgs e)
        {
            switch (_sort)
            {
                case SortDirection.None:
                    Sorting = SortDirection.Ascending;
                    break;
                case SortDirection.Ascending:
                    Sorting = SortDirection.Descending;
                    break;
                case SortDirection.Descending:
                    Sorting = SortDirection.None;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides disabled job controls when checked and shows all controls when unchecked;
        /// LoadConfiguration applies the same rule to controls added later.
        /// </summary>
        private void cbFilterDisabled_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cbFilterDisabled.Checked)
                {
                    foreach (JobStatusCntl c in this.pnlWorkflowStatus.Controls)
                    {
                        if (!c.Configuration.IsEnabled)
                        {
                            c.Visible = false;
                        }
                    }
                }
                else
                {
                    foreach (JobStatusCntl c in this.pnlWorkflowStatus.Controls)
                    {
                        c.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Forces a full fetch; a click during another refresh waits on the semaphore and then
        /// fetches again.
        /// </summary>
        private async void lblRefresh_Click(object sender, EventArgs e)
        {
            await TryGetConfigurations();
        }

        /// <summary>
        /// Sets local tracing to Verbose or Off and, when a connected client exists, forwards the
        /// flag through DebugEnabled; while disconnected only the local level changes.
        /// </summary>
        private void cbEnableDebug_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TraceLogger.ts.Switch.Level = cbEnableDebug.Checked ? SourceLevels.Verbose : SourceLevels.Off;
                if ( (Client != null) && (Client.IsConnected) )
                {
                    Client.DebugEnabled(cbEnableDebug.Checked);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
