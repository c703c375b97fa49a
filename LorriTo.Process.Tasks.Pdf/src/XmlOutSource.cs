/*
 * Writes a document's index fields to an XML file as document, fields and field elements.
 * WriteIndexData emits one field element per configured OutPutFields entry, highest Position
 * first, taking the name, display name, type and value from the document when a matching field
 * exists and the configured ones otherwise. An optional FILE_NAME field carrying the content
 * file's name can lead the list. Indent and OmitXmlDeclaration control formatting, and the source
 * type always reports Xml.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using System.IO;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using LorriTo.Process.Tasks.Pdf.Concrete;
using DocuWare.Platform.ServerClient;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class XmlOutSource : IndexOutSource
    {
        [DataMember]
        public bool Indent { get; set; } = true;

        public XmlOutSource()
        {
            this.Outsourcetype = OutSourceType.Xml;
        }


        [IgnoreDataMember]
        [XmlIgnore]
        public override OutSourceType Outsourcetype { get => OutSourceType.Xml; protected set { } }

        /// <summary>
        /// Will omit the declaration attribute in the XmlDocument.
        /// </summary>
        [DataMember]
        public bool OmitXmlDeclaration
        {
            get;
            set;
        }

        /// <summary>
        /// Writes the index data file for the documnet index datafields.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="destinationindexfile"></param>
        /// <param name="destinationcontentfile"></param>

        public override void WriteIndexData(IDocument doc, FileInfo destinationindexfile, FileInfo destinationcontentfile)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = Indent;
            settings.OmitXmlDeclaration = OmitXmlDeclaration;
            // Fragment conformance is needed when the declaration is omitted, and
            // WriteStartDocument is then skipped, because an XmlWriter at fragment level throws on
            // that call.
            if (OmitXmlDeclaration)
                settings.ConformanceLevel = ConformanceLevel.Fragment;
            else
                settings.ConformanceLevel = ConformanceLevel.Document;

            // Creates or overwrites the index file; the using block flushes and closes it even if
            // writing fails.
            using (XmlWriter wrtr = XmlWriter.Create(destinationindexfile.FullName, settings))
            {
                if (!OmitXmlDeclaration)
                    wrtr.WriteStartDocument();

                wrtr.WriteStartElement("document");
                wrtr.WriteAttributeString("docid", doc.Id.ToString());
                wrtr.WriteStartElement("fields");

                // Highest Position comes first, so positions 1, 3 and 2 are written in the order
                // 3, 2, 1.
                var FieldsNameOrder = OutPutFields.OrderByDescending(m => m.Position).ToList();

                #region Output document filename
                if (this.IncludeDocumentFilenameAsField && FieldsNameOrder != null)
                {
                    // FILE_NAME is added up front only when it is not already configured; for a
                    // content file "a.pdf" this writes a String field with text "a.pdf". If
                    // FILE_NAME is configured it is written in its sorted place like any other
                    // field.
                    if (FieldsNameOrder.FirstOrDefault(f => f.DbName.Equals("FILE_NAME", StringComparison.OrdinalIgnoreCase)) == null)
                    {                        
                        wrtr.WriteStartElement("field");
                        wrtr.WriteAttributeString("dbname", "FILE_NAME");
                        wrtr.WriteAttributeString("displayname", "File Name");
                        wrtr.WriteAttributeString("datatype", FieldType.String.ToString());
                        wrtr.WriteString(destinationcontentfile.Name);
                        wrtr.WriteEndElement();
                    }                    
                }
                #endregion
                
                foreach (var col in FieldsNameOrder)
                {
                    // Matches on exact, case-sensitive DbName and takes the first hit.
                    IIndexField field = doc.Fields.FirstOrDefault(m => m.DbName == col.DbName);

                    if (field != null)
                    {
                        wrtr.WriteStartElement("field");
                        wrtr.WriteAttributeString("dbname", field.DbName);
                        wrtr.WriteAttributeString("displayname", field.DisplayName);
                        wrtr.WriteAttributeString("datatype", field.FieldType.ToString());
                        //Verify if there is an index field and a value
                        if (field != null && !field.IsNull)
                        {
                            
                            // Keyword fields are joined with commas, so keywords "A" and "B" give
                            // "A,B"; a keyword field whose value is not DocumentIndexFieldKeywords
                            // gets no text.
                            if (field.FieldType == FieldType.Keywords)
                            {
                                if (field.Value is DocumentIndexFieldKeywords kflds)
                                {
                                    wrtr.WriteString(String.Join(",", kflds.Keyword));
                                }                                                                   
                            }                            
                            else wrtr.WriteString(field.Value.ToString());
                        }
                        else
                        {
                            // A null value gives an element with no text.
                            wrtr.WriteString("");
                        }
                        wrtr.WriteEndElement();
                    }
                    else
                    {
                        // A configured field missing from the document still gets an element, with
                        // the configured attributes and no text, so each configured column appears
                        // in the file.
                        wrtr.WriteStartElement("field");
                        wrtr.WriteAttributeString("dbname", col.DbName);
                        wrtr.WriteAttributeString("displayname", col.DisplayName);
                        wrtr.WriteAttributeString("datatype", col.FieldType.ToString());
                        wrtr.WriteEndElement();
                    }
                }
                // Closes fields and then document, in that order.
                wrtr.WriteEndElement();
                wrtr.WriteEndElement();
                if (!OmitXmlDeclaration)
                    wrtr.WriteEndDocument();
            }
        }
    }
}
