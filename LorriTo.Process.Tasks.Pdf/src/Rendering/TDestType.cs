/*
 * Lists eight page destination fit modes numbered 0 to 7, with dtXY_Zoom as the zero value.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDestType
    {
        dtXY_Zoom = 0,
        dtFit = 1,
        dtFitH_Top = 2,
        dtFitV_Left = 3,
        dtFit_Rect = 4,
        dtFitB = 5,
        dtFitBH_Top = 6,
        dtFitBV_Left = 7
    }
}
