/*
 * Describes a folder export target and builds its output directory from a path template. Tokens in
 * the form {var.name} are replaced with parts of the current local date, or with the value of the
 * document's index field whose database name or display name matches the token. Field values are
 * made safe as folder names by ToFolderNamePart. The constructor starts with no index file and a
 * fresh FileNameCreator.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System.Text.RegularExpressions;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class FileFolderTarget : TargetBase
    {
        public FileFolderTarget()
        {
            // Fixes the target type and gives FileName a default so it is never null for a new
            // instance.
            TargetDefined = TargetType.Folder;
            OutPutIndexFile = null;
            FileName = new FileNameCreator();
        }

        #region Members
		#region SourceConnectionId
		/// <summary>
		/// The source connection id
		/// </summary>
		[DataMember]
		public string SourceConnectionId { get; set; }
		#endregion
		[DataMember]
		public string  DestinationFolder { get; set; }

        /// <summary>
        /// The index fields to output in a seperate index file.
        /// </summary>
        [DataMember]
        public IndexOutSource OutPutIndexFile { get; set; }

        /// <summary>
        /// Properties for creating unique filenames
        /// </summary>
        [DataMember]
        public FileNameCreator FileName { get; set; }

        /// <summary>
        /// Replaces the pieces of the directory with blanks instead of EMPTY if the value is empty.
        /// </summary>
        [DataMember]
        public bool ReplaceDirVarWithBlank { get; set; }

        #endregion

        /// <summary>
        /// Returns outputdir with each {var.x} token replaced; when there are no tokens the path
        /// comes back unchanged.
        /// </summary>
        public string GetOutPutDirectory(IDocument document,string outputdir)
        {
            string output = outputdir;

            try
            {
                // The lazy match keeps adjacent tokens apart, so "{var.a}{var.b}" yields two
                // matches, "a" and "b", rather than one long token.
                Regex pattern = new Regex(@"\{var\.(?<var>.*?)\}");

                if (pattern.IsMatch(outputdir))
                {
                    MatchCollection mc = pattern.Matches(outputdir);

                    if (mc != null && mc.Count > 0)
                    {
                        foreach (Match m in mc)
                        {
                            if (m.Success && m.Groups != null && m.Groups.Count > 0)
                            {
                                //Loop through the groups of the match.
                                foreach (Group g in m.Groups)
                                {
                                    // m.Groups also holds the whole-match group, so only the named
                                    // "var" group is checked.
                                    if (g.Name.Equals("var", StringComparison.OrdinalIgnoreCase))
                                    {
                                        //Evaluate the value of the group
                                        if (g.Value.Equals("dayofweek", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Replace swaps every copy of the token in the path,
                                            // so a token repeated later in the path is resolved by
                                            // the first match.
                                            output = output.Replace(m.Value, DateTime.Now.DayOfWeek.ToString());
                                        }
                                        if (g.Value.Equals("date", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // The date comes in compact yyyyMMdd form with no
                                            // separators.
                                            output = output.Replace(m.Value, DateTime.Now.ToString("yyyyMMdd"));
                                        }
                                        if (g.Value.Equals("year", StringComparison.OrdinalIgnoreCase))
                                        {
                                            output = output.Replace(m.Value, DateTime.Now.ToString("yyyy"));
                                        }
                                        if (g.Value.Equals("month", StringComparison.OrdinalIgnoreCase))
                                        {
                                            output = output.Replace(m.Value, DateTime.Now.ToString("MM"));
                                        }
                                        if (g.Value.Equals("day", StringComparison.OrdinalIgnoreCase))
                                        {
                                            output = output.Replace(m.Value, DateTime.Now.ToString("dd"));
                                        }
                                        else
                                        {
                                            if (document != null)
                                            {
                                                //Loop through the fields of the document and evaluate db names.
                                                foreach (IIndexField f in document.Fields)
                                                {
                                                    // The token matches a field by database name or by
                                                    // display name, ignoring case, so {var.customer}
                                                    // finds a field with DbName "CUSTOMER".
                                                    if (g.Value.Equals(f.DbName, StringComparison.OrdinalIgnoreCase)
                                                        || g.Value.Equals(f.DisplayName, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        if (!f.IsNull)
                                                        {
                                                            // The field value goes through ToFolderNamePart
                                                            // first, so a value such as "A/B" becomes the single
                                                            // folder name "A_B" rather than two levels.
                                                            output = output.Replace(m.Value, ToFolderNamePart(f.Value.ToString()));
                                                        }
                                                        else
                                                        {
                                                            // A null field gives an empty segment when
                                                            // ReplaceDirVarWithBlank is set and the literal
                                                            // "EMPTY" when it is not.
                                                            output = output.Replace(m.Value, (ReplaceDirVarWithBlank ? "" : "EMPTY"));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return output;
        }

        /// <summary>
        /// Turns an index value into one folder name by swapping each character the platform
        /// rejects in file names for '_'; null and empty values come back unchanged.
        /// </summary>
        private static string ToFolderNamePart(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                value = value.Replace(c, '_');
            }

            // A value of only spaces and dots, such as ".." (the parent directory), has its dots
            // replaced, giving "__", so it cannot point outside the intended folder level.
            if (value.Trim(' ', '.').Length == 0)
            {
                value = value.Replace('.', '_');
            }

            return value;
        }
    }
}
