/*
 * Holds content deletion bits. The low bits pick content kinds, while 0x10000000 and 0x20000000
 * pick foreground or background. dcBoth combines them as 0x30000000.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDeleteContent
    {
        dcText = 0x0001,
        dcImage = 0x0002,
        dcTemplate = 0x0004,
        dcTable = 0x0008,
        dcAllCont = 0x001F,
        dcForeGround = 0x10000000,
        dcBackGround = 0x20000000,
        dcBoth = dcForeGround | dcBackGround
    }
}
