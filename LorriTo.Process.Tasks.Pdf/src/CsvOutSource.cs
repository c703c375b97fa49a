/*
 * Writes one document's index values to a CSV file for the text-file output type. The file at the
 * destination index path is recreated on each call. An optional header row of field names comes
 * first, then one data row whose columns follow the same descending Position order. Values are
 * matched to output fields by DbName, and both rows are quoted by the StreamWriter extensions.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using LorriTo.Process.Tasks.Pdf.Logging;

using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;

using System.IO;
using LorriTo.Process.Tasks.Pdf.Concrete;
using System.Xml.Schema;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class CsvOutSource : IndexOutSource
    {
        public CsvOutSource()
        {
            this.Outsourcetype = OutSourceType.TextFile;
            Delimiter = ",";
            TextQualifier = "\"";
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public override OutSourceType Outsourcetype
        {
            // Always TextFile; the empty setter discards any value, including the one assigned in
            // the constructor.
            get { return OutSourceType.TextFile; }
            protected set { }
        }

        [DataMember]
        public bool IncludeHeaderRow { get; set; }

        [DataMember]
        public string Delimiter { get; set; }

        [DataMember]
        public string TextQualifier { get; set; }


        public override void WriteIndexData(IDocument doc, FileInfo destinationindexfile, FileInfo destinationcontentfile)
        {
            using (StreamWriter writer = new StreamWriter(destinationindexfile.FullName, append: false))
            {
                if (IncludeHeaderRow)
                {
                    // The sort is by descending Position, the same order as the data loop below,
                    // so each header lines up with its value; Positions 1, 2, 3 give columns 3, 2,
                    // 1.
                    var headercolumns = OutPutFields.OrderByDescending(m => m.Position).Select(m => m.DbName).ToArray();
                    writer.WriteCsvHeaderColumns(headercolumns, Delimiter);
                }

                var ordered = OutPutFields.OrderByDescending(m => m.Position).ToList();
                // One cell per configured output field, filled by index in sort order.
                var alldataelements = new string[OutPutFields.Count];
                int index = 0;
                foreach (var field in ordered)
                {
                    var value = doc.Fields.FirstOrDefault(m => m.DbName == field.DbName);
                    if ((value != null) && (!value.IsNull))
                    {
                        switch (value.FieldType)
                        {
                            case FieldType.Keywords:
                                DocuWare.Platform.ServerClient.DocumentIndexFieldKeywords keywords = value.Value as DocuWare.Platform.ServerClient.DocumentIndexFieldKeywords;
                                if (keywords != null)
                                {
                                    // Keywords share one cell, joined with the column delimiter:
                                    // keywords a and b with "," give a,b, which the quoting in
                                    // WriteCsvDataRow keeps as a single column.
                                    alldataelements[index] = string.Join(Delimiter, keywords.Keyword);
                                }
                                break;
                            default:
                                alldataelements[index] = value.Value.ToString();
                                break;
                        }
                    }
                    else
                    {
                        // A field absent from the document or holding null still gets an empty
                        // cell, so later columns keep their place.
                        alldataelements[index] = "";
                    }
                    index++;
                }
                writer.WriteCsvDataRow(alldataelements, Delimiter);

            }
        }


    }
}
