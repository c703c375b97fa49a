/*
 * Lists five 3D view navigation steps, with naDefault at zero.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum T3DNamedAction
    {
        naDefault = 0,
        naFirst = 1,
        naLast = 2,
        naNext = 3,
        naPrevious = 4
    }
}
