/*
 * Lists document info keys numbered 0 to 11. diCustom sits at 8 among the named keys, and the two
 * dates come last at 10 and 11.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDocumentInfo
    {
        diAuthor = 0,
        diCreator = 1,
        diKeywords = 2,
        diProducer = 3,
        diSubject = 4,
        diTitle = 5,
        diCompany = 6,
        diPDFX_Ver = 7,
        diCustom = 8,
        diPDFX_Conf = 9,
        diCreationDate = 10,
        diModDate = 11
    }
}
