/*
 * Holds error reporting bits. emAllErrors, 0xFFFF, covers the low 16 bits and so all five error
 * kinds. emNoFuncNames and emUseErrLog are separate high bits.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TErrMode : uint
    {
        emIgnoreAll = 0x00,
        emSyntaxError = 0x01,
        emValueError = 0x02,
        emWarning = 0x04,
        emFileError = 0x08,
        emFontError = 0x10,
        emAllErrors = 0xFFFF,
        emNoFuncNames = 0x10000000,
        emUseErrLog = 0x20000000
    }
}
