using System;
using System.Collections.Generic;
using System.Reflection;
using PrisaTor.DocuWare.Api;
using PrisaTor.IPC;
using PrisaTor.IPC.Tasks;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Scheduling;

namespace LorriTo.Process.Tasks.Pdf.Contracts
{
    /// <summary>
    /// The calls the service answers: each client call raises the event of the same name, and the
    /// handler's return value is the reply.
    /// </summary>
    public class PdfServiceContract : IDisposable
    {
        public event Action<string> OnCancelJob;
        public event Action<string> OnDeleteConfiguration;
        public event Func<string, PdfTaskConfiguration> OnGetConfiguration;
        public event Func<List<string>> OnGetConfigurationIds;
        public event Func<PdfTaskConfigurations> OnGetConfigurations;
        public event Action<string> OnGetStatus;
        public event Action<string> OnRunImmediately;
        public event Action<PdfTaskConfiguration> OnSetConfiguration;
        public event Action<PdfTaskConfigurations> OnSetConfigurations;
        public event Func<Connectivity, bool> OnSetConnection;
        public event Action<Connectivity> OnDeleteConnection;
        public event Func<Connectivity, List<FileCabinet>> OnGetFileCabinets;
        public event Func<Connectivity, string, List<CabinetField>> OnGetFileCabinetFields;
        public event Func<Connectivity, string, List<CustomDialog>> OnGetInfoDialog;
        public event Func<Connectivity, CustomDialog, List<DialogField>> OnGetInfoDialogFields;
        public event Func<Connectivity, string, List<CustomDialog>> OnGetSearchDialogs;
        public event Func<Connectivity, CustomDialog, List<DialogField>> OnGetSearchDialogFields;
        public event Func<Connectivity, string, List<CustomDialog>> OnGetStoreDialogs;
        public event Func<List<string>> OnGetConnectionIds;
        public event Func<string, Connectivity> OnGetConnection;
        public event Action<bool> OnDebugEnabled;

        /// <summary>
        /// Sends callbacks to every connected client.
        /// </summary>
        public CallbackProxy CallbackProxy { get; internal set; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Types that travel as arguments, replies and callbacks.
        /// </summary>
        public static readonly Type[] KnownTypes =
        {
            typeof(PdfTaskConfiguration), typeof(PdfTaskConfigurations), typeof(Connectivity), typeof(List<string>),
            typeof(FileCabinet), typeof(List<FileCabinet>), typeof(List<CabinetField>), typeof(CustomDialog), typeof(List<CustomDialog>),
            typeof(List<DialogField>), typeof(ProgressEventArgs), typeof(ScheduleTriggeredEventArgs), typeof(ScheduleStatusEventArgs)
        };

        internal object Dispatch(string operation, object[] arguments)
        {
            // A field-like event is stored in a private field of the same name, which is how
            // GetField finds it.
            FieldInfo handler = typeof(PdfServiceContract).GetField(operation, BindingFlags.Instance | BindingFlags.NonPublic);
            // Unknown names, and private fields that are not delegates, are refused.
            if (handler == null || !typeof(Delegate).IsAssignableFrom(handler.FieldType))
                throw new InvalidOperationException($"Unknown operation {operation}.");
            // With no subscriber the reply is null. With several subscribers, DynamicInvoke
            // returns the last handler's value. The arguments must match the delegate's parameters
            // in count and type.
            return ((Delegate)handler.GetValue(this))?.DynamicInvoke(arguments);
        }

        public void Dispose()
        {
            // Only sets the flag; subscribed handlers stay attached.
            IsDisposed = true;
        }
    }

    /// <summary>
    /// The callbacks the service sends to its clients.
    /// </summary>
    public class CallbackProxy
    {
        private readonly ServiceListener _listener;

        internal CallbackProxy(ServiceListener listener)
        {
            _listener = listener;
        }

        /// <summary>
        /// The nameof names here are the same strings PdfServiceClient.OnCallback switches on, so a
        /// rename stays in step at both ends.
        /// </summary>
        public void ReloadedConfigurations(PdfTaskConfigurations e) => _listener.Broadcast(nameof(ReloadedConfigurations), e);
        public void ScheduleTriggered(ScheduleTriggeredEventArgs e) => _listener.Broadcast(nameof(ScheduleTriggered), e);
        public void ScheduleStatus(ScheduleStatusEventArgs e) => _listener.Broadcast(nameof(ScheduleStatus), e);
        public void StatusUpdate(ProgressEventArgs e) => _listener.Broadcast(nameof(StatusUpdate), e);
    }
}
