/*
 * Drives the service host and a loopback client through reads, cabinet browsing, configuration and
 * connection edits, run-now, debug logging and a restart. For each test the constructor builds a
 * fresh store, saved settings holding one connection and one enabled job with a recurring minutely
 * schedule starting now, a host, and a connected client, and Dispose tears them down in reverse.
 * Client callbacks become strings in two blocking queues, events and status. Tests drain these
 * with Next, which discards entries that do not match.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using LorriTo.Process.Tasks.Pdf.Service;
using PrisaTor.IPC.Tasks;
using Tests.Tasks;
using VelriLix.Serialization.Convertor;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// The process service host (and so the engine) with a client on loopback, against the
    /// DocuWare stand-in: one saved connection and one job whose minutely schedule is due now.
    /// </summary>
    [Collection("DocuWare store")]
    public sealed class ServiceTests : IDisposable
    {
        /// <summary>
        /// Path of the settings file the service writes; tests read it back as text to check that
        /// saves and deletes were persisted.
        /// </summary>
        static FileInfo Settings => ServiceSettings.File;

        readonly DocuWareStore store = new DocuWareStore();
        readonly ServiceSettings settings;
        readonly Connectivity connection;
        readonly PdfTaskConfiguration job;
        PdfServiceHost host;
        PdfServiceClient client;
        /// <summary>
        /// Callback names queued by the client's handlers on whatever thread raises them; the
        /// blocking queue lets the test thread wait for them with a timeout.
        /// </summary>
        readonly BlockingCollection<string> events = new BlockingCollection<string>();
        /// <summary>
        /// Status updates as "jobId actionText", kept apart from events so a run's progress can be
        /// awaited without discarding other callbacks.
        /// </summary>
        readonly BlockingCollection<string> status = new BlockingCollection<string>();

        public ServiceTests()
        {
            connection = store.Connection();
            var schedule = new MinutelySchedule { StartTime = DateTime.Now, Enabled = true, IsRecurring = true };
            job = new PdfTaskConfiguration { Name = "Export", ConnectionId = connection.ConnectionId, IsEnabled = true, Target = new FileFolderTarget(), Scheduled = schedule };
            var configs = new PdfTaskConfigurations();
            configs.Connections.Add(connection);
            configs.Configurations.Add(job);
            // The settings are created before the host is constructed, so the host starts with
            // this connection and job, which the read test expects.
            settings = new ServiceSettings(configs);
            // Waits while the current second is 55 or more, so host and client start after a
            // minute boundary rather than just before one; at :57 it sleeps in 200 ms steps until
            // the second wraps to 0.
            while (DateTime.Now.Second >= 55)
                Thread.Sleep(200);
            host = new PdfServiceHost();
            client = Connect();
        }

        /// <summary>
        /// Builds a client whose callbacks all feed events or status, connects it, and blocks until
        /// Opened arrives; a timeout makes Next return null and the assertion fails.
        /// </summary>
        PdfServiceClient Connect()
        {
            var c = new PdfServiceClient();
            c.Opened += (s, e) => events.Add("Opened");
            c.Closed += (s, e) => events.Add("Closed");
            c.Faulted += (s, e) => events.Add("Faulted");
            c.OnConfigurations += e => events.Add("Configurations");
            c.OnScheduleTriggered += e => events.Add("Triggered");
            c.OnScheduleStatus += e => events.Add("Status " + e.TaskId);
            c.OnStatusUpdate += e => status.Add(e.JobId + " " + e.CurrentActionText);
            c.Connect(new ProcessEventArgs());
            Assert.Equal("Opened", Next(events, e => e == "Opened"));
            return c;
        }

        /// <summary>
        /// Returns the first item taken within 20 seconds that satisfies match, or any item when
        /// match is null, and drops non-matching items on the way. Returns null on timeout. Each
        /// TryTake waits at most 500 ms, so the deadline is checked at least twice a second.
        /// </summary>
        static string Next(BlockingCollection<string> queue, Func<string, bool> match = null)
        {
            for (var watch = System.Diagnostics.Stopwatch.StartNew(); watch.Elapsed < TimeSpan.FromSeconds(20);)
            {
                if (queue.TryTake(out string item, 500) && (match == null || match(item)))
                    return item;
            }
            return null;
        }

        [Fact]
        public void StartsWithSettingsAndAnswersReads()
        {
            // The saved settings hold exactly one job and one connection, so each list must have a
            // single entry.
            Assert.Equal(job.Id, Assert.Single(client.GetConfigurationIds()));
            Assert.Equal("Export", client.GetConfigurationById(job.Id).Name);
            Assert.Equal(job.Id, Assert.Single(client.GetConfigurations().Configurations).Id);
            Assert.Equal(connection.ConnectionId, Assert.Single(client.GetConnectionIds()));
            Connectivity saved = client.GetConnection(connection.ConnectionId);
            Assert.Equal("Archive", saved.Name);
            Assert.True(saved.IsValidated);
        }

        [Fact]
        public void BrowsesTheCabinetsThroughTheService()
        {
            var cabinet = client.GetFileCabinets(connection).Single(c => c.Id == "cab");
            // Intersect keeps only the three expected names, so other cabinet fields cannot fail
            // the test; sorting makes the result independent of the order the service returns.
            Assert.Equal(new[] { "AMOUNT", "DOCNO", "STATUS" }, client.GetCabinetFields(connection, cabinet.Id).Select(f => f.DbName).Intersect(new[] { "AMOUNT", "DOCNO", "STATUS" }).OrderBy(n => n));
            var dialog = Assert.Single(client.GetSearchDialogs(connection, cabinet.Id));
            // Unlike the cabinet fields, the dialog's fields are compared in full and in their
            // returned order.
            Assert.Equal(new[] { "DOCNO", "STATUS" }, client.GetSearchDialogFields(connection, dialog).Select(f => f.DbName));
            Assert.Equal("store", Assert.Single(client.GetStoreDialogs(connection, "dest")).Id);
        }

        [Fact]
        public void SavesAndDeletesConfigurations()
        {
            var due = new MinutelySchedule { StartTime = DateTime.Now, Enabled = true, IsRecurring = true };
            var added = new PdfTaskConfiguration { Name = "Second", ConnectionId = connection.ConnectionId, IsEnabled = true, Target = new FileFolderTarget(), Scheduled = due };
            client.SaveConfiguration(added);
            // The engine reloads, and the new schedule comes due at the restart and reports its
            // status; the two callbacks reach the client on the thread pool, in either order.
            // Without a licence the trigger is not passed on.
            for (var expected = new HashSet<string> { "Configurations", "Status " + added.Id }; expected.Count > 0;)
                Assert.True(expected.Remove(Next(events, expected.Contains)));
            Assert.DoesNotContain("Triggered", events.ToArray());
            // The file must contain the new job's id, which shows that SaveConfiguration persisted
            // the job as well as reloading the engine.
            Assert.Contains(added.Id, File.ReadAllText(Settings.FullName));
            Assert.Contains(added.Id, client.GetConfigurationIds());

            client.DeleteConfiguration(added.Id);
            // Deletion raises another Configurations callback; waiting for it orders the file
            // check after the save.
            Assert.Equal("Configurations", Next(events, e => e == "Configurations"));
            Assert.DoesNotContain(added.Id, File.ReadAllText(Settings.FullName));
        }

        [Fact]
        public void KeepsValidConnectionsAndRefusesAWrongPassword()
        {
            var second = store.Connection();
            second.Name = "Second";
            // A second store connection under another name validates, is stored, and triggers a
            // configuration reload.
            Assert.True(client.SetConnectionIfValid(second));
            Assert.Equal("Configurations", Next(events, e => e == "Configurations"));
            var wrong = store.Connection();
            wrong.Password = "wrong";
            // A wrong password fails validation and returns false, yet a Configurations callback
            // still follows, so it is consumed before the test moves on.
            Assert.False(client.SetConnectionIfValid(wrong));
            Assert.Equal("Configurations", Next(events, e => e == "Configurations"));

            // No callback is awaited after the deletion; the id list and the file are checked
            // directly after the call returns.
            client.DeleteConnection(second);
            Assert.DoesNotContain(second.ConnectionId, client.GetConnectionIds());
            Assert.DoesNotContain(second.ConnectionId, File.ReadAllText(Settings.FullName));
        }

        [Fact]
        public void RunsNowOnlyWithALicenceAndSwitchesDebugLogging()
        {
            client.RunImmediately(job.Id);
            // The first status update must name this job and carry the licence message, since the
            // run cannot go past the licence check.
            Assert.Equal(job.Id + " License invalid", Next(status));
            client.CancelJob(job.Id);

            // Errors are traced from the start, and again once debug logging is off.
            Assert.Equal(System.Diagnostics.SourceLevels.Error, TraceLogger.ts.Switch.Level);
            // The host runs in this process, so the client's call changes the same static trace
            // source the test reads.
            client.DebugEnabled(true);
            Assert.Equal(System.Diagnostics.SourceLevels.Verbose, TraceLogger.ts.Switch.Level);
            client.DebugEnabled(false);
            Assert.Equal(System.Diagnostics.SourceLevels.Error, TraceLogger.ts.Switch.Level);
        }

        [Fact]
        public void ClientSeesTheServiceStopAndConnectsAgain()
        {
            // Disposing the host closes the channel, so the connected client raises Closed and
            // reports that it is disconnected.
            host.Dispose();
            Assert.Equal("Closed", Next(events, e => e == "Closed"));
            Assert.False(client.IsConnected);

            // A fresh client connecting while no host listens must raise Faulted within 10
            // seconds.
            var failed = new PdfServiceClient();
            var faulted = new ManualResetEventSlim();
            failed.Faulted += (s, e) => faulted.Set();
            failed.Connect(new ProcessEventArgs());
            Assert.True(faulted.Wait(TimeSpan.FromSeconds(10)));

            // A new host and client replace the disposed ones, so Dispose has live instances to
            // tear down.
            host = new PdfServiceHost();
            client = Connect();
            Assert.True(client.IsConnected);
        }

        /// <summary>
        /// Disposes in reverse order of creation: client, host, settings, store.
        /// </summary>
        public void Dispose()
        {
            client.Dispose();
            host.Dispose();
            settings.Dispose();
            store.Dispose();
        }
    }
}
