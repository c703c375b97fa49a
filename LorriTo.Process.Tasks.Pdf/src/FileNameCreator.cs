/*
 * Holds the serializable settings for building output file names and turns a document's index
 * fields into name text. GenerateSourceFromMetaData joins field values in ascending Position
 * order. GenerateFileName with metadata walks the fields in descending order, keeps separators for
 * missing fields, and adds prefix, postfix and an optional page number. The string overloads wrap
 * a given source with prefix, postfix and an extension. Every file name result passes through
 * MakeValidFileName from the other part of this partial class.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;


using LorriTo.Process.Tasks.Pdf.Logging;

using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;

using LorriTo.Process.Tasks.Pdf.Concrete;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public partial class FileNameCreator
    {
        /// <summary>
        /// Defaults give empty affixes and extensions, no source fields, a comma separator and
        /// overwrite protection on. PadDocidValue stays null, and it is read with char.Parse, so it
        /// must be set to exactly one character before PadDocidColumn is enabled.
        /// </summary>
        public FileNameCreator()
        {
            FileExtension = string.Empty;
            IndexFileExtension = string.Empty;
            FileNamePreFix = string.Empty;
            FileNamePostFix = string.Empty;
            FileNameSources = new List<OrderedCabinetField>();
            SourceSeperator = ",";
            EnableOverwriteProtection = true;


        }

        [DataMember]
        [XmlAttribute("OverWriteProtection")]
        public bool EnableOverwriteProtection { get; set; }

        [DataMember]
        [XmlAttribute]
        public string FileExtension { get; set; }

        [DataMember]
        [XmlAttribute]
        public string IndexFileExtension { get; set; }

        [DataMember]
        public bool EnableCustomFileName { get; set; }

        [DataMember]
        public string FileNamePreFix { get; set; }

        [DataMember]
        public string FileNamePostFix { get; set; }

        [DataMember]
        public List<OrderedCabinetField> FileNameSources { get; set; }

        [DataMember]
        public string SourceSeperator { get; set; }

        [DataMember]
        [XmlAttribute]
        public short PadDocidLength { get; set; }

        [DataMember]
        [XmlAttribute]
        public string PadDocidValue { get; set; }

        [DataMember]
        [XmlAttribute]
        public bool PadDocidColumn { get; set; }


        /// <summary>
        /// Creates a Delimited String of Index Field Values from Configuration
        /// </summary>
        /// <param name="metadata"></param>
        /// <returns></returns>
        public string GenerateSourceFromMetaData(List<IIndexField> metadata)
        {
            var sb = new StringBuilder();
            try
            {
                if (FileNameSources != null && FileNameSources.Count > 0)
                {
                    // Ascending Position here, the reverse of GenerateFileName's order.
                    foreach (var field in FileNameSources.OrderBy(m => m.Position).ToList())
                    {
                        var value = metadata.FirstOrDefault(m => m.DbName == field.DbName);
                        // Missing or null fields are skipped with no empty slot; a DOCID of 42
                        // with PadDocidLength 6 and PadDocidValue "0" is written as 000042.
                        if ((value != null) && (value.IsNull == false))
                        {
                            //determine if DOCID is the value, pad if asked
                            if (((value.DbName).Equals("DOCID", StringComparison.OrdinalIgnoreCase)) && (PadDocidColumn))
                                sb.Append(value.Value.ToString().PadLeft(PadDocidLength, char.Parse(PadDocidValue)) + SourceSeperator);
                            else
                                sb.Append(value.Value.ToString() + SourceSeperator);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //send error to log
                TraceLogger.Error(ex);
            }
            // On an exception, the text built so far is still returned. TrimEnd treats the
            // separator as a set of characters, so with "," the trailing comma goes, as would any
            // commas ending the last value.
            return sb.ToString().TrimEnd(SourceSeperator.ToCharArray());
        }

        /// <summary>
        /// Creates a filename based on settings, metadata, and an original file name
        /// </summary>
        /// <param name="metadata"></param>
        /// <param name="original"></param>
        /// <param name="pagenumber"></param>
        /// <returns></returns>
        public string GenerateFileName(List<IIndexField> metadata, string original, int? pagenumber = null)
        {
            var sb = new StringBuilder();
            sb.Append(FileNamePreFix);

            // Descending Position: fields A at 2 and B at 1 come out A first.
            var orderedfields = FileNameSources.OrderByDescending(m => m.Position).ToList();
            if (orderedfields != null)
            {
                var count = 0;
                foreach (var field in orderedfields)
                {
                    var value = metadata.FirstOrDefault(m => m.DbName == field.DbName);
                    if (value != null)
                    {
                        switch (value.FieldType)
                        {
                            case FieldType.Date:
                                // Dates use the current culture's short date pattern, with slashes
                                // turned into dots.
                                sb.Append(value.IsNull ? "" : ((DateTime)value.Value).ToShortDateString().Replace("/", "."));
                                break;
                            // Range decimals and keyword fields add no text but still get their
                            // separator below.
                            case FieldType.DecimalWithRange:
                                break;
                            case FieldType.Keywords:
                                break;
                            default:
                                sb.Append(value.IsNull ? "" : value.Value.ToString());
                                break;
                        }
                        // The counter also advances for absent fields, so separators stay in
                        // place: prefix INV, A = x, B absent and separator "," give INVx, before
                        // the postfix.
                        if (++count < orderedfields.Count)
                            sb.Append(SourceSeperator);
                    }
                    else
                    {
                        if (++count < orderedfields.Count)
                            sb.Append(SourceSeperator);
                    }
                }
            }

            sb.Append(FileNamePostFix);
            // A page number adds _n after the postfix, e.g. _3; this overload adds no file
            // extension.
            if (pagenumber != null)
                sb.Append("_" + pagenumber.Value.ToString());

            // If the built name is blank, the original name is used instead; then invalid
            // characters become underscores.
            var result = sb.ToString();

            //Ensure no invalid characters in file name
            result = MakeValidFileName(string.IsNullOrWhiteSpace(result) ? original : result);
            return result;
        }

        public string GenerateFileName(string source)
        {
            // A null replacement drops invalid characters: prefix P_, source a/b and extension pdf
            // give P_ab.pdf.
            return MakeValidFileName($"{FileNamePreFix}{source}{FileNamePostFix}.{FileExtension}", null);
        }

        public string GenerateIndexFileName(string source)
        {
            // Same as the overload above, but with IndexFileExtension.
            return MakeValidFileName($"{FileNamePreFix}{source}{FileNamePostFix}.{IndexFileExtension}", null);
        }




    }
}
