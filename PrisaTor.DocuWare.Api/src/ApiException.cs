using System;

namespace PrisaTor.DocuWare.Api
{
  /// <summary>
  /// Raised by this library for its own failures, such as credential checks that reject a sign-in
  /// before any request is sent.
  /// </summary>
  public class ApiException : Exception
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="message"></param>
    public ApiException( string message ) : base( message )
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="message"></param>
    /// <param name="inner"></param>
    public ApiException( string message, Exception inner ) : base( message, inner )
    {
    }
  }
}
