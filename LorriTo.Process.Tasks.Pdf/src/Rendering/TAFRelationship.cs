/*
 * Lists four relationship kinds numbered 0 to 3, with arAssociated as the zero value.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAFRelationship
    {
        arAssociated = 0,
        arData = 1,
        arSource = 2,
        arSupplement = 3
    }
}
