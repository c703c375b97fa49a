/*
 * Lists visibility policies: all off, all on, any off, any on, then ovNotSet at 4.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TOCVisibility
    {
        ovAllOff = 0,
        ovAllOn = 1,
        ovAnyOff = 2,
        ovAnyOn = 3,
        ovNotSet = 4
    }
}
