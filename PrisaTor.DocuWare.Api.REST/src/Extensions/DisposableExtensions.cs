using System;

namespace PrisaTor.DocuWare.Api.REST.Extensions
{
    public static class DisposableExtensions
    {
        /// <summary>
        /// Disposes the object if there is one; a failure while disposing is swallowed.
        /// </summary>
        public static void TryDispose(this IDisposable disposable)
        {
            try
            {
                disposable?.Dispose();
            }
            catch { }
        }
    }//cls
}//ns
