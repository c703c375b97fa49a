/*
 * Holds CMap loading bits: default 0, recursive 1, delayed 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TLoadCMapFlags
    {
        lcmDefault = 0x00,
        lcmRecursive = 0x01,
        lcmDelayed = 0x02
    }
}
