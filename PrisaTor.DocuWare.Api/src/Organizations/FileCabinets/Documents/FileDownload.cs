/*
 * Options for a file download, serialized as a data contract and as XML attributes.
 * KeepAnnotations starts true, the two other flags false, and XmlSerializer skips each one while
 * it equals its DefaultValue.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
	[Serializable()]
	[DataContract()]
	public class FileDownload
	{
		[DataMember()]
		[XmlAttribute()]
		[DefaultValue( false )]
		public bool AutoPrint { get; set; }

		[DataMember()]
		[XmlAttribute()]
		[DefaultValue( false )]
		public bool DirectDownload { get; set; }

		/// <summary>
		/// The property starts true in code, matching its DefaultValue.
		/// </summary>
		[DataMember()]
		[XmlAttribute()]
		[DefaultValue( true )]
		public bool KeepAnnotations { get; set; } = true;

		[DataMember()]
		[XmlAttribute()]
		public FileDownLoadType TargetFileType { get; set; }

		/// <summary>
		/// Each layer number is written as its own Layers element, and a null list writes none.
		/// </summary>
		[DataMember()]
		[XmlElement( "Layers" )]
		public List<int> Layers { get; set; }      
	}
}
