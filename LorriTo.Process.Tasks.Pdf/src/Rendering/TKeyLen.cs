/*
 * Lists encryption key choices 0 to 4, from 40-bit through AES-256.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TKeyLen
    {
        kl40bit = 0,
        kl128bit = 1,
        kl128bitEx = 2,
        klAES128 = 3,
        klAES256 = 4
    }
}
