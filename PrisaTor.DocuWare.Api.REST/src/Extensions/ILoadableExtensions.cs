/*
 * Async helpers that take a loadable object, or a task producing one, call its LoadSelfAsync and
 * hand the same object back, so a fetch and its load can be awaited as one expression. The first
 * overload loads an object already in hand; the generic task overload awaits the task first. The
 * typed task overloads for organization, cabinet, basket, query result, document, section, page,
 * dialog and store dialog repeat the generic body. A null task gives default or null, and a null
 * result is returned without loading.
 */
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.Organizations.Baskets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.REST.Extensions
{
    public static class ILoadableExtensions
    {
        /// <summary>
        /// Loads in place and returns the same instance; a null argument gives default with no call
        /// made.
        /// </summary>
        public static async Task<T> GetLoadedAsync<T>(this T loadable)
        where T : ILoadable
        {
            if (loadable != null)
            {
                await loadable.LoadSelfAsync();
                return loadable;
            }
            else return default;
        }

        /// <summary>
        /// For Task of the listed interfaces the compiler picks the typed overloads below over this
        /// one, since a non-generic method wins a tie in overload resolution.
        /// </summary>
        public static async Task<T> GetLoadedAsync<T>(this Task<T> task)
        where T : ILoadable
        {
            if (task != null)
            {
                // The await rethrows a faulted task's exception or a cancellation, so reaching the
                // next line means the task ran to completion and Result does not block.
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    // A null result is handed back without calling LoadSelfAsync.
                    return loadable;
                }
            }
            // Reached only when the task itself is null.
            return default;
        }


        /// <summary>
        /// Same steps as the generic task overload, chosen for Task of IOrganization; a null task
        /// gives null.
        /// </summary>
        public static async Task<IOrganization> GetLoadedAsync(this Task<IOrganization> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps for a cabinet task.
        /// </summary>
        public static async Task<ICabinet> GetLoadedAsync(this Task<ICabinet> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }


        /// <summary>
        /// Same steps for a basket task.
        /// </summary>
        public static async Task<IBasket> GetLoadedAsync(this Task<IBasket> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }


        /// <summary>
        /// Same steps for a query result task.
        /// </summary>
        public static async Task<IQueryResult> GetLoadedAsync(this Task<IQueryResult> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    // A null result skips loading and is returned as null.
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }



        /// <summary>
        /// Same steps for a document task; the document is returned after its own LoadSelfAsync
        /// completes.
        /// </summary>
        public static async Task<IDocument> GetLoadedAsync(this Task<IDocument> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }


        /// <summary>
        /// Same steps for a section task.
        /// </summary>
        public static async Task<ISection> GetLoadedAsync(this Task<ISection> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }



        /// <summary>
        /// Same steps for a page task.
        /// </summary>
        public static async Task<IPage> GetLoadedAsync(this Task<IPage> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }


        /// <summary>
        /// Same steps for a dialog task.
        /// </summary>
        public static async Task<IDialog> GetLoadedAsync(this Task<IDialog> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }


        /// <summary>
        /// Same steps for a store dialog task.
        /// </summary>
        public static async Task<IStoreDialog> GetLoadedAsync(this Task<IStoreDialog> task)
        {
            if (task != null)
            {
                await task;
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var loadable = task.Result;
                    if (loadable != null)
                    {
                        await loadable.LoadSelfAsync();
                    }
                    return loadable;
                }
            }
            return null;
        }

    }//cls
}//ns
