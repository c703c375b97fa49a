/*
 * Drives the manager's main form against a live service host. The fixture starts the host, runs
 * the form's message loop on its own STA thread, and waits until the form is shown with three job
 * tiles. Tests reach the form only through On, Post and Until, which run reads and clicks on that
 * thread, and they read private controls and handlers by reflection. Clicks that open a modal
 * dialog are queued with Post, so the test thread stays free to find the dialog and set its
 * DialogResult. One fixture is shared by the class, so each test leaves jobs, connections, sort
 * and filter as found.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JHInc.DevNet.Utils.UI.Progress;
using LorriTo.Process.Server.Manager;
using LorriTo.Process.Server.Manager.ui;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using LorriTo.Process.Tasks.Pdf.Service;
using Tests.Service;
using Tests.Tasks;
using Xunit;

namespace Tests.UI
{
    /// <summary>
    /// frmMain (constructed directly, behind the licence gate) on its own UI thread, connected to a
    /// service host on loopback against the DocuWare stand-in: one connection and the jobs Beta,
    /// Alpha (disabled) and Charlie.
    /// </summary>
    public sealed class FrmMainFixture : IDisposable
    {
        /// <summary>
        /// Public so tests can create further connections against the same store.
        /// </summary>
        public readonly DocuWareStore Store = new DocuWareStore();
        readonly ServiceSettings settings;
        public readonly Connectivity Connection;
        /// <summary>
        /// Settable so a test can dispose the host and start a new one; Dispose disposes whichever
        /// host is current.
        /// </summary>
        public PdfServiceHost Host;
        public frmMain Form;
        /// <summary>
        /// Runs the form's message loop; Dispose joins it after closing the form.
        /// </summary>
        readonly Thread ui;

        public FrmMainFixture()
        {
            Connection = Store.Connection();
            var configs = new PdfTaskConfigurations();
            configs.Connections.Add(Connection);
            // Added out of alphabetical order, so sorting by name visibly changes the tile order;
            // only Alpha is disabled.
            foreach (var name in new[] { "Beta", "Alpha", "Charlie" })
                configs.Configurations.Add(Job(name, name != "Alpha"));
            settings = new ServiceSettings(configs);
            Host = new PdfServiceHost();
            var shown = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                // Mono's WinForms context posts to the first thread that used WinForms (an earlier
                // test's): await continuations here go to this form's thread instead.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                Form = new frmMain();
                // Installed after the form exists, because the context needs the control to
                // marshal onto.
                SynchronizationContext.SetSynchronizationContext(new FormContext(Form));
                Form.Shown += (s, e) => shown.Set();
                // Blocks this thread until the form closes, which Dispose triggers.
                Application.Run(Form);
            });
            // WinForms requires a single-threaded apartment on the thread that owns the form.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // If the form never shows or the tiles never reach three, the fixture tears down what
            // it started before rethrowing, because xUnit cannot call Dispose on a fixture whose
            // constructor threw.
            try
            {
                Assert.True(shown.Wait(TimeSpan.FromSeconds(20)));
                // Waits for one tile per saved job.
                Until(() => Tiles().Length == 3);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>A job scheduled daily from tomorrow 03:00.</summary>
        public PdfTaskConfiguration Job(string name, bool enabled) => new PdfTaskConfiguration
        {
            Name = name, ConnectionId = Connection.ConnectionId, IsEnabled = enabled, Target = new FileFolderTarget(),
            Scheduled = new DailySchedule { StartTime = DateTime.Today.AddDays(1).AddHours(3), Enabled = enabled }
        };

        /// <summary>Runs on the UI thread and returns the result.</summary>
        public T On<T>(Func<T> read) => (T)Form.Invoke(read);

        /// <summary>Queues an action on the UI thread (for handlers that open a modal dialog).</summary>
        public void Post(Action action) => Form.BeginInvoke(action);

        /// <summary>Waits up to 25 s for the condition, read on the UI thread.</summary>
        public void Until(Func<bool> condition)
        {
            // Each check runs on the UI thread through On. On timeout, the assertion message lists
            // the current tile titles.
            for (var watch = Stopwatch.StartNew(); !On(condition); Thread.Sleep(100))
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(25), "timed out; tiles: " + On(() => string.Join(",", Tiles().Select(Title))));
        }

        /// <summary>The open form of type T, once it is shown.</summary>
        public T Dialog<T>() where T : Form
        {
            T dialog = null;
            // Only a visible form counts, so a dialog still being built is skipped; the assignment
            // inside the condition captures the form for the return.
            Until(() => (dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null);
            return dialog;
        }

        /// <summary>Answers the open message box with Yes.</summary>
        public void Confirm()
        {
            Form box = null;
            // Takes the first visible open form other than the main form as the message box.
            Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(b => b.Visible && b != Form)) != null);
            // Setting DialogResult on a modal form closes it and returns Yes to the code that
            // showed it.
            On(() => box.DialogResult = DialogResult.Yes);
        }

        /// <summary>
        /// Reads a private instance field by name; a missing field makes GetField return null, and
        /// the call then throws.
        /// </summary>
        public static T Get<T>(object owner, string field) =>
            (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Invokes a private event handler with the form as sender and empty args on the calling
        /// thread, so callers wrap it in On or Post.
        /// </summary>
        public void Call(string handler) =>
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Form, EventArgs.Empty });

        /// <summary>The job tiles from top to bottom (UI thread).</summary>
        public JobStatusCntl[] Tiles() => Get<Panel>(Form, "pnlWorkflowStatus").Controls.OfType<JobStatusCntl>().OrderBy(c => c.Top).ToArray();

        /// <summary>
        /// Connection items from top to bottom, like Tiles; call it on the UI thread.
        /// </summary>
        public ConnectionListItem[] ConnectionItems() => Get<Panel>(Form, "pnlConnectionStatus").Controls.OfType<ConnectionListItem>().OrderBy(c => c.Top).ToArray();

        public static string Title(Control item) => Get<Label>(item, "lblJobDescriptionTitle").Text;

        /// <summary>Clicks a tile's or item's context menu entry; the handler runs queued on the UI thread.</summary>
        public void Menu(Control item, string entry) => Post(() => Get<ToolStripMenuItem>(item, entry).PerformClick());

        public void Dispose()
        {
            // Closing the form ends Application.Run; skipped when no handle was created, since
            // Invoke needs one.
            if (Form != null && Form.IsHandleCreated)
                Form.Invoke(new Action(Form.Close));
            // Waits at most 10 seconds for the UI thread before disposing the host, settings and
            // store.
            ui.Join(TimeSpan.FromSeconds(10));
            // Restores the default for later WinForms users in this process.
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Host.Dispose();
            settings.Dispose();
            Store.Dispose();
        }
    }

    /// <summary>Runs posted continuations on the form's thread.</summary>
    sealed class FormContext : SynchronizationContext
    {
        readonly Control control;
        public FormContext(Control control) { this.control = control; }
        /// <summary>
        /// Post queues the callback and returns; Send blocks until the callback has run on the
        /// control's thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
        public override void Send(SendOrPostCallback d, object state) => control.Invoke(d, state);
        /// <summary>
        /// Returns itself, because the only state is the control it posts to.
        /// </summary>
        public override SynchronizationContext CreateCopy() => this;
    }

    [Collection("DocuWare store")]
    public sealed class FrmMainTests : IClassFixture<FrmMainFixture>
    {
        readonly FrmMainFixture f;

        public FrmMainTests(FrmMainFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void ConnectsShowsStatusAndReconnectsAfterARestart()
        {
            var main = f.On(() => FrmMainFixture.Get<Panel>(f.Form, "pnlMain"));
            // Child index 0 is the front of the z-order, so the main panel must be the one showing
            // while connected.
            Assert.True(f.On(() => main.Parent.Controls.GetChildIndex(main) == 0));

            // Stopping the host must bring the connecting panel to the front, and a new host must
            // bring the main panel back with all three tiles reloaded.
            f.Host.Dispose();
            var connecting = f.On(() => FrmMainFixture.Get<Panel>(f.Form, "pnlConnecting"));
            f.Until(() => connecting.Parent.Controls.GetChildIndex(connecting) == 0);
            f.Host = new PdfServiceHost();
            f.Until(() => main.Parent.Controls.GetChildIndex(main) == 0 && f.Tiles().Length == 3);
            Assert.True(FrmMainFixture.Get<PdfServiceClient>(f.Form, "Client").IsConnected);
        }

        [Fact]
        public void ListsJobTilesSortedByNameAndHidesDisabledOnes()
        {
            // All checks run in one UI-thread call; the lambda returns 0 only because On needs a
            // result.
            f.On(() =>
            {
                var alpha = f.Tiles().Single(t => FrmMainFixture.Title(t) == "Alpha");
                Assert.True(FrmMainFixture.Get<Label>(alpha, "lblDisabledSchedule").Visible);
                var beta = f.Tiles().Single(t => FrmMainFixture.Title(t) == "Beta");
                Assert.False(FrmMainFixture.Get<Label>(beta, "lblDisabledSchedule").Visible);
                // The expected time is the schedule built by Job, tomorrow at 03:00, formatted
                // with the current culture.
                Assert.StartsWith("Next scheduled run: " + DateTime.Today.AddDays(1).AddHours(3), FrmMainFixture.Get<Label>(beta, "lblScheduledTime").Text);
                Assert.Equal("Idle", FrmMainFixture.Get<UpdateProgressControl>(beta, "updateProgressControl1").Text);
                return 0;
            });

            // Three clicks produce ascending, then descending, then Beta, Alpha, Charlie, the
            // order the jobs were saved in, so the shared form ends as it started.
            f.On(() => { f.Call("lblSortOrder_Click"); return 0; });
            f.Until(() => f.Tiles().Select(FrmMainFixture.Title).SequenceEqual(new[] { "Alpha", "Beta", "Charlie" }));
            f.On(() => { f.Call("lblSortOrder_Click"); return 0; });
            f.Until(() => f.Tiles().Select(FrmMainFixture.Title).SequenceEqual(new[] { "Charlie", "Beta", "Alpha" }));
            f.On(() => { f.Call("lblSortOrder_Click"); return 0; });
            f.Until(() => f.Tiles().Select(FrmMainFixture.Title).SequenceEqual(new[] { "Beta", "Alpha", "Charlie" }));

            // Filtering hides disabled tiles rather than removing them, so Tiles still returns
            // three and visibility is compared.
            var filter = f.On(() => FrmMainFixture.Get<CheckBox>(f.Form, "cbFilterDisabled"));
            f.On(() => filter.Checked = true);
            f.Until(() => f.Tiles().Where(t => t.Visible).Select(FrmMainFixture.Title).SequenceEqual(new[] { "Beta", "Charlie" }));
            f.On(() => filter.Checked = false);
            f.Until(() => f.Tiles().Count(t => t.Visible) == 3);
        }
    
        [Fact]
        public void AddsEditsAndDeletesAJobThroughTheWizard()
        {
            // Posted because the click opens a modal dialog, which would block a synchronous
            // Invoke until it closed.
            f.Post(() => FrmMainFixture.Get<Button>(f.Form, "btnAddConfigurationJob").PerformClick());
            var added = f.Dialog<editTask>();
            // Copies Delta's fields into the wizard's configuration; closing with OK saves it
            // through the service.
            f.On(() =>
            {
                var job = f.Job("Delta", true);
                added.CurrentConfiguration.Name = job.Name;
                added.CurrentConfiguration.ConnectionId = job.ConnectionId;
                added.CurrentConfiguration.Target = job.Target;
                added.CurrentConfiguration.Scheduled = job.Scheduled;
                added.CurrentConfiguration.IsEnabled = true;
                return added.DialogResult = DialogResult.OK;
            });
            f.Until(() => f.Tiles().Any(t => FrmMainFixture.Title(t) == "Delta"));

            // Editing opens the same wizard for the existing job, and the rename must replace its
            // tile, leaving four in total.
            f.Menu(f.On(() => f.Tiles().Single(t => FrmMainFixture.Title(t) == "Delta")), "editToolStripMenuItem");
            var edited = f.Dialog<editTask>();
            f.On(() => { edited.CurrentConfiguration.Name = "Delta 2"; return edited.DialogResult = DialogResult.OK; });
            f.Until(() => f.Tiles().Select(FrmMainFixture.Title).Contains("Delta 2") && f.Tiles().Length == 4);

            f.Menu(f.On(() => f.Tiles().Single(t => FrmMainFixture.Title(t) == "Delta 2")), "deleteToolStripMenuItem");
            f.Confirm();
            f.Until(() => f.Tiles().Length == 3 && !f.Tiles().Select(FrmMainFixture.Title).Contains("Delta 2"));
        }
    
        [Fact]
        public void RunsAJobNowIntoTheLicenceGateAndStopsIt()
        {
            var cancelled = new System.Collections.Concurrent.BlockingCollection<string>();
            // Watches the hosted contract for the stop request reaching the service; unsubscribed
            // at the end because the host is shared.
            f.Host.HostedContract.OnCancelJob += cancelled.Add;
            var beta = f.On(() => f.Tiles().Single(t => FrmMainFixture.Title(t) == "Beta"));
            var progress = f.On(() => FrmMainFixture.Get<UpdateProgressControl>(beta, "updateProgressControl1"));

            f.Menu(beta, "runImmediatelyToolStripMenuItem");
            // Without a licence the run stops at the licence check, and the tile's progress
            // control shows that text.
            f.Until(() => progress.Text == "License invalid");
            f.Menu(beta, "stopToolStripMenuItem");
            // The service must receive the cancel for this tile's job within 10 seconds.
            Assert.True(cancelled.TryTake(out string id, 10000));
            Assert.Equal(beta.Configuration.Id, id);
            f.Host.HostedContract.OnCancelJob -= cancelled.Add;
        }

        [Fact]
        public void ListsAddsEditsAndDeletesConnections()
        {
            // Describe joins title and description, so each entry checks the name and the
            // validation text together.
            Assert.Equal(new[] { "Archive|Connection is validated" }, f.On(() => f.ConnectionItems().Select(Describe).ToArray()));

            f.Post(() => FrmMainFixture.Get<Button>(f.Form, "btnAddConnection").PerformClick());
            var added = f.Dialog<editConnection>();
            f.On(() =>
            {
                var c = f.Store.Connection();
                (added.Connection.Uri, added.Connection.UserName, added.Connection.Password, added.Connection.Organization) = (c.Uri, c.UserName, c.Password, c.Organization);
                return added.DialogResult = DialogResult.OK;
            });
            f.Until(() => f.ConnectionItems().Select(Describe).Contains("Connection [2]|Connection is validated"));

            f.Menu(f.On(() => f.ConnectionItems().Single(i => i.Connection.Name == "Connection [2]")), "editToolStripMenuItem");
            var edited = f.Dialog<editConnection>();
            f.On(() => { edited.Connection.Name = "Copies"; return edited.DialogResult = DialogResult.OK; });
            // The rename must change the existing item, leaving two.
            f.Until(() => f.ConnectionItems().Select(Describe).Contains("Copies|Connection is validated") && f.ConnectionItems().Length == 2);

            f.Menu(f.On(() => f.ConnectionItems().Single(i => i.Connection.Name == "Copies")), "deleteToolStripMenuItem");
            f.Confirm();
            f.Until(() => f.ConnectionItems().Select(Describe).SequenceEqual(new[] { "Archive|Connection is validated" }));
        }

        static string Describe(ConnectionListItem item) => FrmMainFixture.Title(item) + "|" + FrmMainFixture.Get<Label>(item, "lblConnectionDescription").Text;

        [Fact]
        public void TurnsDebugLoggingOnAndOffInTheManagerAndTheService()
        {
            var debug = f.On(() => FrmMainFixture.Get<CheckBox>(f.Form, "cbEnableDebug"));
            // The assertions follow immediately, so both the manager and the service must have
            // changed the switches by the time the setter returns.
            f.On(() => debug.Checked = true);
            Assert.Equal(SourceLevels.Verbose, TraceLogger.ts.Switch.Level);
            // Only the service sets the extended trace source.
            Assert.Equal(SourceLevels.Verbose, TraceLogger.tsext.Switch.Level);
            f.On(() => debug.Checked = false);
            // Manager and service share this process here: the service, called after the
            // manager turned its own tracing off, goes back to tracing errors.
            Assert.Equal(SourceLevels.Error, TraceLogger.ts.Switch.Level);
            Assert.Equal(SourceLevels.Error, TraceLogger.tsext.Switch.Level);
        }

        [Fact]
        public void ShowsTheServiceStateAndStartsAndStopsItThroughTheStandIn()
        {
            // The test expects image index 3 before the start, 2 after it, and 3 again after the
            // stop.
            var state = f.On(() => FrmMainFixture.Get<Label>(f.Form, "lblServiceState"));
            Assert.True(f.On(() => FrmMainFixture.Get<Panel>(f.Form, "pnlService").Enabled));
            f.Until(() => state.ImageIndex == 3);

            f.Post(() => f.Call("lblStartService_Click"));
            f.Until(() => state.ImageIndex == 2);
            // The service program runs as a child of this process; once it listens, Stop ends it
            // through its OnStop with 0.
            var service = Process.GetProcessById(Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit))
                .Select(int.Parse).First(pid => File.ReadAllText($"/proc/{pid}/cmdline").Contains("ProcessServerService.exe")));
            // Stop is clicked only once something listens on port 48731, so the stop request is
            // not sent before the service is listening.
            f.Until(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == 48731));
            f.Post(() => f.Call("lblStopService_Click"));
            f.Until(() => state.ImageIndex == 3);
            // The process must exit within 10 seconds, with exit code 0.
            Assert.True(service.WaitForExit(10000));
            Assert.Equal(0, service.ExitCode);
        }
    }
}
