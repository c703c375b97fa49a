/*
 * Lists thirty-one annotation kinds numbered 0 to 30. Values 0 to 18 run roughly alphabetically
 * from atCaret to atWidget. From at3D at 19 onward the order is not alphabetical, and atUnknown
 * sits at 24 rather than last, so it cannot serve as an upper bound in range checks.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAnnotType
    {
        atCaret = 0,
        atCircle = 1,
        atFileLink = 2,
        atFreeText = 3,
        atHighlight = 4,
        atInk = 5,
        atLine = 6,
        atPageLink = 7,
        atPolygon = 8,
        atPolyLine = 9,
        atPopUp = 10,
        atSquare = 11,
        atSquiggly = 12,
        atStamp = 13,
        atStrikeOut = 14,
        atText = 15,
        atUnderline = 16,
        atWebLink = 17,
        atWidget = 18,
        at3D = 19,
        atSoundAnnot = 20,
        atFileAttach = 21,
        atRedact = 22,
        atWatermark = 23,
        atUnknown = 24,
        atMovieAnnot = 25,
        atPrinterMark = 26,
        atProjection = 27,
        atRichMedia = 28,
        atScreen = 29,
        atTrapNet = 30
    }
}
