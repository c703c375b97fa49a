/*
 * Checks one module's license on demand or on a repeating System.Timers.Timer and reports each
 * outcome through events. Each check runs in ValidateLicense, which asks a LicenseViewModel for
 * the module's view state in Directory. It raises one view-state event and then either the
 * succeeded or the failed event, and stores the result in IsModuleLicenseValid and LicenseState.
 * Timer ticks and calls from other threads share LockObject, so checks and interval changes do not
 * overlap. Handlers should be subscribed before Start, because Start runs its first check at once.
 */
using System;
using System.Linq;
using System.Timers;

using PrisaTor.Applications.ViewModels;
using PrisaTor.Licensing;



namespace PrisaTor.Applications
{
    public class BackgroundLicenseService : IDisposable
    {
        #region Properties

        /// <summary>
        /// Created only by the three-argument constructor, so with the two-argument constructor it
        /// stays null.
        /// </summary>
        private Timer validateTimer { get; set; }
        public string Directory { get; set; }
        public string ModuleId { get; private set; }
        public string ModuleVersion { get; private set; }

        public bool disposed { get; set; } = false;
        public bool Running { get; private set; }
        public bool IsModuleLicenseValid { get; private set; }
        private object LockObject { get; set; } = new object();
        #endregion

        #region Model
        /// <summary>
        /// Holds the name of the last view state, and reads as NeedFile until the first check
        /// finishes.
        /// </summary>
        public string LicenseState { get; private set; } = LicenseViewState.NeedFile.ToString();
        #endregion

        #region Constructors

        public BackgroundLicenseService(string moduleId, string moduleversion)
        {
            this.ModuleId = moduleId;
            this.ModuleVersion = moduleversion;
        }
        /// <summary>
        /// The interval goes to Timer.Interval, so it is in milliseconds and must be positive. The
        /// timer is only set up here and does not tick until Start.
        /// </summary>
        public BackgroundLicenseService(string moduleId, string moduleversion, int interval): this(moduleId,moduleversion)
        {
            try
            {
                validateTimer = new Timer();
                validateTimer.Elapsed += ValidateLicense;
                SetTimerInterval(interval, false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Events

        public delegate void MessageDel(string message);
        public delegate void ExceptionDel(System.Exception ex);
        public event MessageDel OnValidated;
        public event MessageDel OnNeedFile;
        public event MessageDel OnExpired;
        public event MessageDel OnDemo;
        public event MessageDel OnValidationSucceeded;
        public event MessageDel OnValidationFailed;
        public event ExceptionDel OnError;
        #endregion

        #region Public Methods

        /// <summary>
        /// The four helpers build on each other. This one covers the view-state events, the next
        /// adds succeeded and failed, and SetAllHandlers adds OnError. Calling one twice subscribes
        /// the handler twice, so it then runs twice for each event.
        /// </summary>
        public void SetAllViewStateEvents(MessageDel handler)
        {
            this.OnValidated += handler;
            this.OnNeedFile += handler;
            this.OnExpired += handler;
            this.OnDemo += handler;
        }
        public void SetAllMessageDelegateEvents( MessageDel handler)
        {
            SetAllViewStateEvents(handler);
            OnValidationSucceeded += handler;
            OnValidationFailed += handler;
        }
        public void SetAllHandlers(MessageDel msghandler, ExceptionDel errhandler)
        {
            SetAllMessageDelegateEvents( msghandler);
            OnError += errhandler;
        }
        /// <summary>
        /// Leaves OnValidationFailed and OnError subscribed, so callers still hear about failures
        /// and exceptions. The invocation list is copied with ToList before the loop, so removing
        /// handlers does not change the sequence being walked.
        /// </summary>
        public void ClearAllButFailedAndError()
        {

            OnValidated?.GetInvocationList()?.ToList().ForEach(m => OnValidated -= m as MessageDel);
            OnNeedFile?.GetInvocationList()?.ToList().ForEach(m => OnNeedFile -= m as MessageDel);
            OnExpired?.GetInvocationList()?.ToList().ForEach(m => OnExpired -= m as MessageDel);
            OnDemo?.GetInvocationList()?.ToList().ForEach(m => OnDemo -= m as MessageDel);
            OnValidationSucceeded?.GetInvocationList()?.ToList().ForEach(m => OnValidationSucceeded -= m as MessageDel);
        }

        /// <summary>
        /// Running makes repeated calls do nothing. The first check runs on the caller's thread
        /// before the timer starts, so the first result arrives now instead of after one interval.
        /// </summary>
        public void Start()
        {
            if (!Running)
            {
                ValidateLicense(null, null);
                validateTimer.Start();
                Running = true;
            }
        }
        /// <summary>
        /// Stopping tears the service down through Dispose rather than pausing it, which also
        /// removes every event handler.
        /// </summary>
        public void Stop()
        {
            if (Running)
            {                              
                Dispose();
                Running = false;
            }
        }
        /// <summary>
        /// Runs one check on the caller's thread without touching Running. Because ValidateLicense
        /// uses null-conditional timer calls, this also works when no timer was created.
        /// </summary>
        public void RunOnce()
        {
            ValidateLicense(null, null);
        }
        /// <summary>
        /// With restartTimer false, only the interval changes. With true, the timer is stopped
        /// around the change and started again, so it ticks even if it was not running.
        /// </summary>
        public void SetTimerInterval(int interval, bool restartTimer)
        {
            try
            {
                lock (LockObject)
                {
                    if (restartTimer)
                    {
                        validateTimer.Stop();
                    }
                    validateTimer.Interval = interval;
                    if (restartTimer)
                    {
                        validateTimer.Start();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The timer is stopped for the length of the check and started again at the end, so slow
        /// checks do not stack up ticks. Exactly one of the four view-state events fires for those
        /// four states, and any other state raises none of them. Either succeeded or failed always
        /// follows. If anything throws, the restart and the state updates are skipped: the timer
        /// stays stopped, the previous results remain, and the exception goes to OnError.
        /// </summary>
        private void ValidateLicense(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (LockObject)
                {
                    validateTimer?.Stop();
                    // The view model receives a null constructor argument and the Service callback
                    // type.
                    LicenseViewModel vm = new LicenseViewModel(null) { ModuleID = this.ModuleId, ModuleVersion = this.ModuleVersion, callbackType = ApplicationCallBackType.Service };
                    vm.IsBusy = true;
                    vm.CheckLicenseForBLS(this.Directory);
                    switch (vm.ViewState)
                    {
                        case LicenseViewState.Validated:
                            OnValidated?.Invoke(ModuleId +  " license is valid.");
                            break;
                        case LicenseViewState.Expired:
                            // For example, an Expired state for module "M1" produces "M1 license
                            // expired on " followed by vm.ModuleExpireDate and a full stop.
                            OnExpired?.Invoke(ModuleId + " license expired on " + vm.ModuleExpireDate + ".");
                            break;
                        case LicenseViewState.Demo:
                            OnDemo?.Invoke(ModuleId + " has a demo license that expires on " + vm.ModuleExpireDate + ". ");
                            break;
                        case LicenseViewState.NeedFile:
                            OnNeedFile?.Invoke("License file for " + ModuleId + " was not found.");
                            break;
                    }

                    // This choice follows ModuleIsValidated, not the view state, so the two events
                    // report the model's own verdict.
                    if (vm.ModuleIsValidated)
                    {
                        this.OnValidationSucceeded?.Invoke($"{ModuleId} has a valid license. License state: [{vm.ViewState}]");
                    }
                    else
                    {
                        this.OnValidationFailed?.Invoke($"{ModuleId} does not have a valid license. License state: [{vm.ViewState}]");
                    }

                    IsModuleLicenseValid = vm.ModuleIsValidated;
                    LicenseState = vm.ViewState.ToString();
                    validateTimer?.Start();
                }
            }
            catch (Exception ex)
            {
                OnError?.Invoke(ex);
            }
        }
        /// <summary>
        /// Stores the given path together with Directory. Exceptions are not thrown to the caller
        /// but sent to OnError.
        /// </summary>
        public void SetLicensePath(string path)
        {
            try
            {
                LicenseFileService.StoreLicensePath(path, this.Directory);
            }
            catch (Exception e)
            {
                OnError?.Invoke(e);
            }
        }
        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The three timer calls each have their own try, so a failure in one still lets the others
        /// run. All seven events are then emptied, so the object raises nothing afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    lock (LockObject)
                    {
                        try { validateTimer?.Stop(); } catch { }
                        try { validateTimer?.Close(); } catch { }
                        try { validateTimer?.Dispose(); } catch { }

                        try
                        {
                            if (OnValidated != null)
                            { OnValidated?.GetInvocationList()?.ToList().ForEach(m => OnValidated -= m as MessageDel); }
                            if (OnNeedFile != null)
                            { OnNeedFile?.GetInvocationList()?.ToList().ForEach(m => OnNeedFile -= m as MessageDel); }
                            if (OnExpired != null)
                            { OnExpired?.GetInvocationList()?.ToList().ForEach(m => OnExpired -= m as MessageDel); }
                            if (OnDemo != null)
                            { OnDemo?.GetInvocationList()?.ToList().ForEach(m => OnDemo -= m as MessageDel); }
                            if (OnValidationSucceeded != null)
                            { OnValidationSucceeded?.GetInvocationList()?.ToList().ForEach(m => OnValidationSucceeded -= m as MessageDel); }
                            if (OnValidationFailed != null)
                            { OnValidationFailed?.GetInvocationList()?.ToList().ForEach(m => OnValidationFailed -= m as MessageDel); }
                            if (OnError != null)
                            { OnError?.GetInvocationList()?.ToList().ForEach(m => OnError -= m as ExceptionDel); }
                        }
                        catch { }
                    }
                    // Runs after the lock block has exited, so the lock is released on the object
                    // it was taken on.
                    this.LockObject = null;
                    disposed = true;
                }
            }
            catch { }
        }

        public override string ToString()
        {
            // Produces text such as "Running:True,State:Validated,Validated:True,ModuleId:M1".
            return $"Running:{this.Running},State:{this.LicenseState},Validated:{this.IsModuleLicenseValid},ModuleId:{this.ModuleId}";
        }
        #endregion
    }
}
