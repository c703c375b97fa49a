using System;
using System.Linq;
using System.Text;

namespace PrisaTor.DocuWare.Api
{
	/// <summary>
	/// Helpers for reporting exceptions.
	/// </summary>
	public static class ExceptionExtensions
	{
		/// <summary>
		/// Builds the messages and stack traces of the exception and up to 50 inner exceptions.
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		public static string Fullstack( this Exception ex )
		{
			StringBuilder builder = new StringBuilder();
			if( ex != null )
			{
				// Newlines inside the message become tabs, so each exception message stays on one
				// output line.
				builder.AppendLine( ex.Message.Replace( "\n", "\t" ) );
				string indent = "  ";
				if( !string.IsNullOrWhiteSpace( ex.StackTrace ) )
				{
					// Stack lines are split on '\n' only, so any '\r' from Windows line endings
					// stays at the end of each line.
					foreach( string line in ex.StackTrace.Split( '\n' ) )
					{
						if( !string.IsNullOrWhiteSpace( line ) )
						{
							builder.AppendLine( indent + line );
						}
					}
				}
				indent += " ";
				// Walking the inner chain stops after 50 levels, which caps the output size for
				// very deep chains.
				int depth = 0;
				Exception inner = ex.InnerException;
				while( inner != null && depth < 50 )
				{
					builder.AppendLine( indent + inner.Message.Replace( "\n", "\t" ) );
					if( !string.IsNullOrWhiteSpace( inner.StackTrace ) )
					{
						foreach( string line in inner.StackTrace.Split( '\n' ) )
						{
							if( !string.IsNullOrWhiteSpace( line ) )
							{
								builder.AppendLine( indent + " " + line );
							}
						}
					}
					inner = inner.InnerException;
					depth++;
					// Each level is indented one space deeper, so an exception three levels down
					// is prefixed by five spaces.
					indent += " ";
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Converts the first inner exception of the aggregate into an ApiException.
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		public static ApiException UnWrap( this AggregateException ex )
		{
			ApiException result = null;
			// Flattening lifts nested aggregates, so the first inner exception is a real cause
			// rather than another wrapper.
			AggregateException flattened = ex.Flatten();
			if( flattened.InnerException != null )
			{
				// Only the message is kept; the inner exception and its stack trace are not passed
				// to the new ApiException.
				result = new ApiException( flattened.InnerException.Message );
			}
			if( result == null && flattened.InnerExceptions.Count > 0 )
			{
				result = new ApiException( flattened.InnerExceptions.FirstOrDefault().Message );
			}
			// Returns null when the aggregate holds no inner exceptions, so callers must check
			// before throwing the result.
			return result;
		}
	}
}
