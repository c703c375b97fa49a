/*
 * Exception that carries only a message and has no constructor for an inner exception.
 */
using System;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
	public class LockException : Exception
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="message"></param>
    public LockException( string message ) : base( message )
    {
    }
  }
}
