using System;
using System.Windows;

namespace PrisaTor.Applications.Concrete
{
    /// <summary>
    /// Runs an action on the WPF application's UI thread, or directly where there is none.
    /// </summary>
    public static class DispatchService
    {
        public static void Invoke(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action);
        }
    }
}
