using PrisaTor.DocuWare.Api.customs;
using System.Drawing;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
    /// <summary>
    /// One page of a section, loaded on demand.
    /// </summary>
    public interface IPage : ILoadable
    {
        /// <summary>
        /// Current page number
        /// </summary>
        int PageNum { get; }

        // get thumbnail of the page
        Image GetThumbNail();

        Task<Image> GetThumbNailAsync();

        // get the current page as an image optionally with annotations on top
        Image GetPageAsImage(bool withannotations = true);

        Task<Image> GetPageAsImageAsync(bool withannotations = true);
    }
}
