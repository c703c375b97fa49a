/*
 * Holds a downloaded file's content type, name, length and bytes, and derives a file extension
 * from them. GetFileExtensionFromFileName uses the extension of FileName and only falls back to
 * GetFileExtensionFromContentType when the name is null or whitespace. Both write Verbose trace
 * events before and after the work.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
	[Serializable()]
	[DataContract()]
	public class FileDownloadResult
	{
		/// <summary>
		/// Each instance builds its own TraceSource; its listeners and level come from the
		/// configuration entry for that source name.
		/// </summary>
		TraceSource _source = new TraceSource( "PrisaTor.DocuWare.Api" );

		/// <summary>
		/// 
		/// Constructor
		/// 
		/// </summary>
		public FileDownloadResult()
		{
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="contenttype"></param>
		/// <param name="contents"></param>
		/// <param name="contentlength"></param>
		public FileDownloadResult( string contenttype, Byte[] contents, Int64? contentlength )
		{
			ContentType = contenttype;
			Contents = contents;
			ContentLength = contentlength;
		}

		[DataMember()]
		public String ContentType { get; set; }

		/// <summary>
		/// string
		/// </summary>
		[DataMember()]
		public string FileName { get; set; }

		[DataMember()]
		public Int64? ContentLength { get; set; }

		[DataMember()]
		public Byte[] Contents { get; set; }

		/// <summary>
		/// Does the Download contain contents?
		/// </summary>
		[IgnoreDataMember()]
		[XmlIgnore()]
		public Boolean HasContent
		{
			get
			{
				// An empty array counts as having no content, the same as null.
				return Contents != null && Contents.Length > 0;
			}
		}

		/// <summary>
		/// Based off of Content Type
		/// </summary>
		/// <returns></returns>
		public string GetFileExtensionFromContentType()
		{
			_source.TraceEvent( TraceEventType.Verbose, 0, string.Format( "GetFileExtensionFromContentType() - Verifying ContentType [{0}]", ContentType ) );
			String returntext = string.Empty;
			if( !string.IsNullOrWhiteSpace( ContentType ) )
			{
				try
				{
					// Takes the part after the slash in lower case, so "application/PDF" gives
					// "pdf". A type without a slash throws IndexOutOfRangeException, which is
					// swallowed below and leaves the empty string.
					returntext = ContentType.Split( new string[] { "/" },
													StringSplitOptions.RemoveEmptyEntries )[ 1 ].ToLower();                    
				}
				catch { }
			}
			_source.TraceEvent( TraceEventType.Verbose, 0, string.Format( "GetFileExtensionFromContentType() - Returning extension value [{0}]", returntext ) );
			return returntext;
		}

		/// <summary>
		/// Based off of the File Name, falling back to the Content Type
		/// </summary>
		/// <returns></returns>
		public string GetFileExtensionFromFileName()
		{
			_source.TraceEvent( TraceEventType.Verbose, 0, string.Format( "GetFileExtensionFromFileName() - Verifying FileName [{0}]", FileName ) );
			String returntext = string.Empty;
			if( string.IsNullOrWhiteSpace( FileName ) )
			{
				_source.TraceEvent( TraceEventType.Verbose, 0, string.Format( "GetFileExtensionFromFileName() - Failed!! Falling back to GetFileExtensionFromContentType()" ) );
				returntext = GetFileExtensionFromContentType();
			}
			else
			{
				// For "scan.pdf", Path.GetExtension gives ".pdf" and removing the dots gives
				// "pdf". A name with no extension returns empty here and does not fall back to the
				// content type.
				returntext = Path.GetExtension( FileName ).Replace( ".", "" );
			}
			_source.TraceEvent( TraceEventType.Verbose, 0, string.Format( "GetFileExtensionFromFileName() - Returning extension value [{0}]", returntext ) );
			return returntext;
		}
	}
}
