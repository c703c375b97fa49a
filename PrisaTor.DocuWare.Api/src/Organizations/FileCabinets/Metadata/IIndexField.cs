/*
 * A field carrying a settable value and a separate settable null flag.
 */
namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IIndexField : IField
    {
        object Value { get; set; }

        bool IsNull { get; set; }
    }
}
