/*
 * Exception signalling a recently processed document, carrying only a message.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf
{
    public class DocumentRecentlyProcessedException : Exception
    {
        public DocumentRecentlyProcessedException(string message) : base(message)
        { }
    }
}
