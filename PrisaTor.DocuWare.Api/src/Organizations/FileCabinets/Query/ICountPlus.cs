/*
 * A count paired with a flag telling whether more items exist.
 */
namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query
{
    public interface ICountPlus
    {
        bool HasMore { get; }

        int Count { get; }
    }
}
