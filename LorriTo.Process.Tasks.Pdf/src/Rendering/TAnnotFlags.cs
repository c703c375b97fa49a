/*
 * Holds annotation flags as single bits from 1 to 64, which can be combined with OR. afNone is 0.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAnnotFlags
    {
        afNone = 0,
        afInvisible = 1,
        afHidden = 2,
        afPrint = 4,
        afNoZoom = 8,
        afNoRotate = 16,
        afNoView = 32,
        afReadOnly = 64
    }
}
