/*
 * Adds cabinet-level field settings to the common field shape, such as length, precision, scope
 * and entry rules, and can convert itself into an IIndexField.
 */
namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface ICabinetField : IField
    {
        int Length { get; }
        bool DropLeadingBlanks { get; }

        bool DropLeadingZero { get; }

        string FieldInfoText { get; }

        string FixedEntry { get; }

        int Precision { get; }

        FieldScope Scope { get; }

        bool NotEmpty { get; }

        bool SelectListOnly { get; }

        bool UseAsDocumentName { get; }

        IIndexField ConvertToIndexField();
    }
}
