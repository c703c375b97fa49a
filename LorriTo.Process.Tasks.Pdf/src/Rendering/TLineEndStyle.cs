/*
 * Lists ten line ending styles numbered 0 to 9. leNone is zero, and nine shapes follow in
 * alphabetical order.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TLineEndStyle
    {
        leNone = 0,
        leButt = 1,
        leCircle = 2,
        leClosedArrow = 3,
        leDiamond = 4,
        leOpenArrow = 5,
        leRClosedArrow = 6,
        leROpenArrow = 7,
        leSlash = 8,
        leSquare = 9
    }
}
