/*
 * A dialog's field with visibility, read-only, select-list and length settings, convertible to an
 * IIndexField.
 */
namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IDialogField : IField
    {
        bool Visible { get; }

        bool ReadOnly { get; }

        bool IsSelectListOnly { get; }

        int Length { get; }

        IIndexField ConvertToIndexField();
    }
}
