/*
 * Holds image conversion bits. icNone is zero and icUseCCITT4 is the only bit.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TImageConversionFlags
    {
        icNone = 0x00,
        icUseCCITT4 = 0x01
    }
}
