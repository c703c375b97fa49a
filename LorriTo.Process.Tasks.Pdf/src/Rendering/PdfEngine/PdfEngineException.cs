/*
 * Exception type for PDF engine failures, with constructors that pass a message and optional inner
 * exception to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine
{
    public class PdfEngineException : Exception
    {
        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        public PdfEngineException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Falls back to a fixed generic message with no inner exception.
        /// </summary>
        public PdfEngineException()
            : this("An error occured with the Pdf Engine", null)
        { }

        public PdfEngineException(String message)
            : this(message, null)
        { }

        public PdfEngineException(String message, Exception innerexception)
            : base(message, innerexception)
        { }
    }
}
