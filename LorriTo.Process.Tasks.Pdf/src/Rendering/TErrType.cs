/*
 * Lists error type codes, each a single high bit from 0x02000000 to 0x40000000.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TErrType : uint
    {
        E_WARNING = 0x02000000,
        E_SYNTAX_ERROR = 0x04000000,
        E_VALUE_ERROR = 0x08000000,
        E_FONT_ERROR = 0x10000000,
        E_FATAL_ERROR = 0x20000000,
        E_FILE_ERROR = 0x40000000,
        /// <summary>
        /// The four password codes add small offsets to E_FILE_ERROR, for example 0x40000000 +
        /// 0x0B2 = 0x400000B2, so each still carries the file error bit.
        /// </summary>
        E_NEED_PWD = E_FILE_ERROR + 0x0B2,
        E_WRONG_OPEN_PWD = E_FILE_ERROR + 0x0B3,
        E_WRONG_OWNER_PWD = E_FILE_ERROR + 0x0B4,
        E_WRONG_PWD = E_FILE_ERROR + 0x0B5
    }
}
