using System;
using System.Collections.Generic;
using System.Configuration;
using PrisaTor.DocuWare.Api;
using PrisaTor.IPC;
using PrisaTor.IPC.Tasks;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Contracts;
using LorriTo.Process.Tasks.Pdf.Scheduling;

namespace LorriTo.Process.Tasks.Pdf.Service
{
    /// <summary>
    /// The manager's connection to the process service. Events are raised on the thread pool.
    /// </summary>
    public class PdfServiceClient : IDisposable
    {
        private ServiceConnection _connection;

        public event EventHandler Opened;
        public event EventHandler Closed;
        public event EventHandler Faulted;
        public event Action<ScheduleStatusEventArgs> OnScheduleStatus;
        public event Action<ProgressEventArgs> OnStatusUpdate;
        public event Action<ScheduleTriggeredEventArgs> OnScheduleTriggered;
        public event Action<PdfTaskConfigurations> OnConfigurations;
        public event Action<PdfTaskConfiguration> OnConfiguration;

        /// <summary>
        /// False before Connect and whenever the connection reports that it is closed.
        /// </summary>
        public bool IsConnected => _connection != null && _connection.IsConnected;

        public bool IsDisposed { get; private set; }

        public void Connect(ProcessEventArgs e)
        {
            // The port comes from the ServicePort app setting. If it is missing or not a number,
            // Faulted is raised and no connection is made, so every later Call throws.
            int port;
            if (!int.TryParse(ConfigurationManager.AppSettings["ServicePort"], out port))
            {
                Faulted?.Invoke(this, EventArgs.Empty);
                return;
            }
            // Uses the same KnownTypes list as the service, so both ends accept the same argument
            // and reply types.
            _connection = new ServiceConnection(port, PdfServiceContract.KnownTypes);
            // Events are re-raised with this client as the sender.
            _connection.Opened += (s, a) => Opened?.Invoke(this, a);
            _connection.Closed += (s, a) => Closed?.Invoke(this, a);
            _connection.Faulted += (s, a) => Faulted?.Invoke(this, a);
            _connection.Callback += OnCallback;
            _connection.Connect();
        }

        private void OnCallback(string operation, object[] arguments)
        {
            // Names are matched through nameof on CallbackProxy, the same names it broadcasts.
            // Unknown operations are ignored. An argument of another type throws
            // InvalidCastException.
            switch (operation)
            {
                case nameof(CallbackProxy.ReloadedConfigurations): OnConfigurations?.Invoke((PdfTaskConfigurations)arguments[0]); break;
                case nameof(CallbackProxy.ScheduleTriggered): OnScheduleTriggered?.Invoke((ScheduleTriggeredEventArgs)arguments[0]); break;
                case nameof(CallbackProxy.ScheduleStatus): OnScheduleStatus?.Invoke((ScheduleStatusEventArgs)arguments[0]); break;
                case nameof(CallbackProxy.StatusUpdate): OnStatusUpdate?.Invoke((ProgressEventArgs)arguments[0]); break;
            }
        }

        private object Call(string operation, params object[] arguments)
        {
            // Also reached when Connect failed on the port setting.
            if (_connection == null)
                throw new InvalidOperationException("Not connected to the service.");
            return _connection.Call(operation, arguments);
        }

        /// <summary>
        /// Each operation string must equal an event name on PdfServiceContract, because Dispatch
        /// looks the event up by that name at run time.
        /// </summary>
        public List<string> GetConfigurationIds() => (List<string>)Call("OnGetConfigurationIds");
        public PdfTaskConfiguration GetConfigurationById(string id) => (PdfTaskConfiguration)Call("OnGetConfiguration", id);
        public PdfTaskConfigurations GetConfigurations() => (PdfTaskConfigurations)Call("OnGetConfigurations");
        public void SaveConfiguration(PdfTaskConfiguration e) => Call("OnSetConfiguration", e);
        public void DeleteConfiguration(string id) => Call("OnDeleteConfiguration", id);
        public List<string> GetConnectionIds() => (List<string>)Call("OnGetConnectionIds");
        public Connectivity GetConnection(string id) => (Connectivity)Call("OnGetConnection", id);
        public bool SetConnectionIfValid(Connectivity c) => (bool)Call("OnSetConnection", c);
        public void DeleteConnection(Connectivity c) => Call("OnDeleteConnection", c);
        public void RunImmediately(string id) => Call("OnRunImmediately", id);
        public void CancelJob(string id) => Call("OnCancelJob", id);
        public void DebugEnabled(bool enabled) => Call("OnDebugEnabled", enabled);
        public List<FileCabinet> GetFileCabinets(Connectivity c) => (List<FileCabinet>)Call("OnGetFileCabinets", c);
        public List<CabinetField> GetCabinetFields(Connectivity c, string cabinetId) => (List<CabinetField>)Call("OnGetFileCabinetFields", c, cabinetId);
        public List<CustomDialog> GetSearchDialogs(Connectivity c, string cabinetId) => (List<CustomDialog>)Call("OnGetSearchDialogs", c, cabinetId);
        public List<DialogField> GetSearchDialogFields(Connectivity c, CustomDialog dialog) => (List<DialogField>)Call("OnGetSearchDialogFields", c, dialog);
        public List<CustomDialog> GetStoreDialogs(Connectivity c, string cabinetId) => (List<CustomDialog>)Call("OnGetStoreDialogs", c, cabinetId);

        public void Dispose()
        {
            // Marked disposed before the connection is released.
            IsDisposed = true;
            _connection?.Dispose();
        }
    }
}
