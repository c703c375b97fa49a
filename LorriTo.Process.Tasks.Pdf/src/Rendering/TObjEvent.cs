/*
 * Lists object events numbered 0 to 21, with oeNoEvent at zero. The values are sequential, not
 * bits, so they cannot be combined: ORing oeOnOpen (1) and oeOnClose (2) gives 3, which is
 * oeOnMouseUp.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TObjEvent
    {
        oeNoEvent = 0,
        oeOnOpen = 1,
        oeOnClose = 2,
        oeOnMouseUp = 3,
        oeOnMouseEnter = 4,
        oeOnMouseExit = 5,
        oeOnMouseDown = 6,
        oeOnFocus = 7,
        oeOnBlur = 8,
        oeOnKeyStroke = 9,
        oeOnFormat = 10,
        oeOnCalc = 11,
        oeOnValidate = 12,
        oeOnPageVisible = 13,
        oeOnPageInVisible = 14,
        oeOnPageOpen = 15,
        oeOnPageClose = 16,
        oeOnBeforeClosing = 17,
        oeOnBeforeSaving = 18,
        oeOnAfterSaving = 19,
        oeOnBeforePrinting = 20,
        oeOnAfterPrinting = 21
    }
}
