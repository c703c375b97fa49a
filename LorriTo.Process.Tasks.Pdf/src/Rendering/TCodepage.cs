/*
 * Numbers code page identifiers from 0 to 70 in contiguous blocks, which blank lines separate.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCodepage
    {
        /// <summary>
        /// cp1250 to cp1258 take the values 0 to 8.
        /// </summary>
        cp1250 = 0,
        cp1251 = 1,
        cp1252 = 2,
        cp1253 = 3,
        cp1254 = 4,
        cp1255 = 5,
        cp1256 = 6,
        cp1257 = 7,
        cp1258 = 8,

        /// <summary>
        /// The 8859 parts skip 1, 11 and 12, so the suffix is not the value. For example, cp8859_10
        /// is 17 and cp8859_13 is 18.
        /// </summary>
        cp8859_2 = 9,
        cp8859_3 = 10,
        cp8859_4 = 11,
        cp8859_5 = 12,
        cp8859_6 = 13,
        cp8859_7 = 14,
        cp8859_8 = 15,
        cp8859_9 = 16,
        cp8859_10 = 17,
        cp8859_13 = 18,
        cp8859_14 = 19,
        cp8859_15 = 20,
        cp8859_16 = 21,

        /// <summary>
        /// cpSymbol at 22 comes before the numeric code pages 437 to 874, which take the values 23
        /// to 38.
        /// </summary>
        cpSymbol = 22,
        cp437 = 23,
        cp737 = 24,
        cp775 = 25,
        cp850 = 26,
        cp852 = 27,
        cp855 = 28,
        cp857 = 29,
        cp860 = 30,
        cp861 = 31,
        cp862 = 32,
        cp863 = 33,
        cp864 = 34,
        cp865 = 35,
        cp866 = 36,
        cp869 = 37,
        cp874 = 38,

        /// <summary>
        /// cpUnicode at 39 stands alone between the single-byte and CJK blocks.
        /// </summary>
        cpUnicode = 39,

        /// <summary>
        /// Values 40 to 56 carry the _Uni suffix. Values 57 to 61 are CJK encodings without it.
        /// </summary>
        cpCJK_Big5_Uni = 40,
        cpCJK_EUC_JP_Uni = 41,
        cpCJK_EUC_KR_Uni = 42,
        cpCJK_EUC_TW_Uni = 43,
        cpCJK_GBK_Uni = 44,
        cpCJK_GB12345_Uni = 45,
        cpCJK_HZ_Uni = 46,
        cpCJK_2022_CN_Uni = 47,
        cpCJK_2022_JP_Uni = 48,
        cpCJK_2022_KR_Uni = 49,
        cpCJK_646_CN_Uni = 50,
        cpCJK_646_JP_Uni = 51,
        cpCJK_IR_165_Uni = 52,
        cpCJK_932_Uni = 53,
        cpCJK_949_Uni = 54,
        cpCJK_950_Uni = 55,
        cpCJK_JOHAB_Uni = 56,
        cpShiftJIS = 57,
        cpBig5 = 58,
        cpGB2312 = 59,
        cpWansung = 60,
        cpJohab = 61,

        cpMacRoman = 62,

        cpAdobeStd = 63,

        /// <summary>
        /// Values 64 to 70 close the list, and cpRoman8 at 70 is the highest.
        /// </summary>
        cpInternal = 64,
        cpGlyphIndexes = 65,
        cpPDFDocEnc = 66,
        cpExtCMap = 67,
        cpDingbats = 68,
        cpMacExpert = 69,
        cpRoman8 = 70
    }
}
