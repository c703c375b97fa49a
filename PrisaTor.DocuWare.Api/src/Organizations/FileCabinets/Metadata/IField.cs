/*
 * Base shape shared by cabinet, dialog and index fields.
 */
namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IField
    {
        string DisplayName { get; }

        string DbName { get; }

        FieldType FieldType { get; }
    }
}
