/*
 * Writes one document's index data as a DocuWare control XML file whose root ControlStatements
 * element sits in the control namespace. It holds a single Page element with one Field element per
 * value for each configured output column. WriteIndexData walks OutPutFields, matches each column
 * to a document field by DbName, and maps the field type to the control's type names through
 * FieldTypeToDWControlString. Indent and OmitXmlDeclaration are serialized settings that feed the
 * XmlWriter.
 */
using LorriTo.Process.Tasks.Pdf.Concrete;
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using DocuWare.Platform.ServerClient;
using System;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary>
    /// DocuWare control upload index file.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DWOutSource : IndexOutSource
    {
        /// <summary>
        /// The setter ignores assignments and the getter returns a constant, so the type always
        /// reports DWControl whatever is assigned.
        /// </summary>
        public DWOutSource()
        {
            Outsourcetype = OutSourceType.DWControl;
        }



        [IgnoreDataMember]
        [XmlIgnore]
        public override OutSourceType Outsourcetype
        {
            get
            {
                return OutSourceType.DWControl;
            }
            protected set
            {
                //Do nothing
            }
        }

        [DataMember]
        public bool Indent {get;set;}= true;

        [DataMember]
        public bool OmitXmlDeclaration {get;set;} = true;

  
        /// <summary>
        /// Columns are written in descending Position, so positions 1, 2 and 3 come out as 3, 2 and
        /// 1; a column without a matching document field still gets a Field element with an empty
        /// value and the column's own type, so every configured column appears.
        /// </summary>
        public override void WriteIndexData(IDocument doc, FileInfo destinationindexfile, FileInfo destinationcontentfile) 
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = this.Indent;
            settings.OmitXmlDeclaration = this.OmitXmlDeclaration;
            // XmlWriter.Create creates or overwrites the file at this path, and the using block
            // disposes the writer, which flushes the finished document to disk.
            using (XmlWriter _writer = XmlWriter.Create(destinationindexfile.FullName, settings))
            {

                _writer.WriteStartDocument();

                // The default namespace and the xsi prefix are written as explicit xmlns
                // attributes on the root, the xsi one in the reserved xmlns namespace.
                _writer.WriteStartElement("ControlStatements", "http://dev.docuware.com/Jobs/Control");
                _writer.WriteAttributeString("xmlns", "", null, "http://dev.docuware.com/Jobs/Control");
                _writer.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");

                //Create the page data
                _writer.WriteStartElement("Page");

                //Loop for all the fields
                 foreach (OrderedCabinetField col in this.OutPutFields.OrderByDescending(m=>m.Position).ToList())
                 {

                    var docfield = doc.Fields.FirstOrDefault(m => m.DbName == col.DbName);
                    if (docfield != null)
                    {

                        // A non-null keyword field produces one Field element per keyword, all
                        // sharing the same dbName, while a null keyword field falls through to the
                        // single empty-value branch below.
                        if (!docfield.IsNull && docfield.FieldType == FieldType.Keyword)
                        {
                           // When a keyword field's value is not a keyword list, this column
                           // writes no Field element at all.
                           if(docfield.Value is DocumentIndexFieldKeywords keywords) 
                           {

                            foreach(string keyword in keywords.Keyword)
                            {
                                _writer.WriteStartElement("Field");
                                _writer.WriteAttributeString("dbName", docfield.DbName);
                                _writer.WriteAttributeString("type", FieldTypeToDWControlString(docfield.FieldType));
                                _writer.WriteAttributeString("value", keyword);
                                _writer.WriteEndElement();
                            }

                           }
                        }
                        else
                        {
                            _writer.WriteStartElement("Field");
                            _writer.WriteAttributeString("dbName", docfield.DbName);
                            _writer.WriteAttributeString("type", FieldTypeToDWControlString(docfield.FieldType));
                            // Non-keyword values are written through ToString, and a null value is
                            // written as an empty string.
                            _writer.WriteAttributeString("value", docfield?.Value?.ToString() ?? "");
                            _writer.WriteEndElement();
                        }
                    }
                    //If it doesn't exist write an empty value.
                    else
                    {
                        _writer.WriteStartElement("Field");
                        _writer.WriteAttributeString("dbName", col.DbName);
                        _writer.WriteAttributeString("type", FieldTypeToDWControlString(col.FieldType));
                        _writer.WriteAttributeString("value", "");
                        _writer.WriteEndElement();
                    }
                 }
                

                //Close all
                _writer.WriteEndElement();
                // The first of these two calls closes Page and the second closes
                // ControlStatements.
                _writer.WriteEndElement();

                _writer.WriteEndDocument();
            }          
      }
    

        /// <summary>
        /// Converts the DocuWare FieldType into the format the DW control expects.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string FieldTypeToDWControlString(FieldType type)
        {
            // Date and DateTime both map to "Date", and Numeric, Decimal and Double map to "Numeric".
            // Any type not listed, text included, maps to "Text".
            switch (type)
            {
                case FieldType.Date:
                    return "Date";
                case FieldType.DateTime:
                    return "Date";
                case FieldType.Numeric:
                case FieldType.Decimal:
                    return "Numeric";
                case FieldType.Keyword:
                    return "Keyword";
                case FieldType.Memo:
                    return "Memo";
                case FieldType.Double:
                    return "Numeric";
                case FieldType.Table:
                    return "Table";
                default:
                    return "Text";
            }
        }
    }
}
