/*
 * Reports a loaded flag and lets the object load itself, sync or async.
 */
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.customs
{
    public interface ILoadable
    {
        bool IsLoaded { get; }

        void LoadSelf();

        Task LoadSelfAsync();
    }
}
