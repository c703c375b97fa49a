/*
 * Lists nine check box mark shapes numbered 0 to 8, including four cross variants.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCheckBoxChar
    {
        ccCheck = 0,
        ccCircle = 1,
        ccCross1 = 2,
        ccCross2 = 3,
        ccCross3 = 4,
        ccCross4 = 5,
        ccDiamond = 6,
        ccSquare = 7,
        ccStar = 8
    }
}
