/*
 * Lists eight column kinds numbered 0 to 7: five fixed file properties, then custom date, number
 * and string.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TColColumnType
    {
        cisCreationDate = 0,
        cisDescription = 1,
        cisFileName = 2,
        cisModDate = 3,
        cisSize = 4,
        cisCustomDate = 5,
        cisCustomNumber = 6,
        cisCustomString = 7
    }
}
