/*
 * Abstract settings for where and how PDF output is exported; the listed concrete targets are file
 * cabinet, file folder, printer, FTP and URL creation, and the serializers need the include
 * attributes to handle them through a TargetBase reference. Most options carry a TaskProperty that
 * gives a label, value type, description and required flag. The constructor gives each new target
 * no target type, turns annotations and native section export off, and creates empty
 * CustomStamping and Query objects so their members can be read without null checks.
 */
using LorriTo.Process.Tasks.Configurations.Properties;
using LorriTo.Process.Tasks.Pdf.Concrete;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary>
    /// Target for PDF transformation output,TargetBase 
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlInclude(typeof(FileCabinetTarget))]
    [KnownType(typeof(FileCabinetTarget))]
    [XmlInclude(typeof(FileFolderTarget))]
    [KnownType(typeof(FileFolderTarget))]
    [XmlInclude(typeof(PrinterTarget))]
    [KnownType(typeof(PrinterTarget))]
    [XmlInclude(typeof(FtpTarget))]
    [KnownType(typeof(FtpTarget))]
    [XmlInclude(typeof(CreateUrlTarget))]
    [KnownType(typeof(CreateUrlTarget))]
    public abstract class TargetBase
    {
        #region TargetProperties        
        /// <summary>
        /// Has no TaskProperty and is not set by the constructor, so it stays null unless assigned.
        /// </summary>
        [DataMember]
        public UpdateSource SourceUpdate
        {
            get;
            set;
        }
        [DataMember]
        [TaskProperty("Target export", PropertyValueType.String, "Assigned target type", Required = true)]
        public TargetType TargetDefined
        {
            get;
            set;
        }
        [DataMember]
        [TaskProperty("Single page", PropertyValueType.Boolean, "Export single page files. Split mulitple pages into single page documents.", Required = true)]
        public bool SinglePageExport
        {
            get;
            set;
        }
        /// <summary>
        /// The attribute names SinglePageExport as the option this one depends on; nothing in this
        /// class enforces that link.
        /// </summary>
        [DataMember]
        [TaskProperty("Append page number", PropertyValueType.Boolean, "Append the page number to the file name during export.", Required = false, DependsOnProperty ="SinglePageExport")]
        public bool AppendPageNumberToFileName
        {
            get;
            set;
        }
        [DataMember]
        [TaskProperty("Delete after export", PropertyValueType.Boolean, "Delete after export applied", Required = true)]
        public bool DeleteAfterExport
        {
            get;
            set;
        }
        [DataMember]
        [TaskProperty("Convert to PDF", PropertyValueType.Boolean, "Convert to PDF applied", Required = true)]
        public bool ConvertToPDF
        {
            get;
            set;
        }

        [DataMember]
        [TaskProperty("Split PDF to pages", PropertyValueType.Boolean, "Split PDF to pages applied", Required = true)]
        public bool SplitPDFToPages
        {
            get;
            set;
        }

        [DataMember]
        [TaskProperty("Split clipped to documents", PropertyValueType.Boolean, "Split clipped to documents applied", Required = true)]
        public bool SplitClippedToDocs
        {
            get;
            set;
        }

        [DataMember]
        [TaskProperty("Encrypt with PGP",PropertyValueType.Boolean, "Encrypt with PGP applied",Required = true)]
        public bool EncryptWithPGP
        {
            get;
            set;
        }
        /// <summary>
        /// The initializer gives new instances ".pgp" even if the setter is never called.
        /// </summary>
        private string _pgpextension = ".pgp";
        [DataMember]
        [TaskProperty("PGP Extension", PropertyValueType.String, "PGP Extension", Required = true)]
        public string PGPExtension
        {
            get
            {
                return this._pgpextension;
            }
            set
            {
                // Null, empty or whitespace input falls back to ".pgp"; any other text is kept as
                // is, so "gpg" stays without a leading dot while " " becomes ".pgp".
                if (string.IsNullOrWhiteSpace(value))               
                    this._pgpextension = ".pgp";
                else
                    this._pgpextension = value;
            }
        }
        /// <summary>
        /// Path to the public key used when EncryptWithPGP is on.
        /// </summary>
        [DataMember]
        [TaskProperty("Public Key Path",PropertyValueType.String, "Public Key Path", Required = true)]
        public string PublicKeyPath
        {
            get;
            set;
        }
        [DataMember]
        [TaskProperty("Include annotations", PropertyValueType.Boolean, "Export with annotations applied", Required = true)]
        public bool ExportWithAnnotations
        {
            get;
            set;
        }
        /// <summary>
        /// Created empty by the constructor, so it is non-null unless set to null later.
        /// </summary>
        [DataMember]
        [TaskProperty("Custom stamp", PropertyValueType.JsonObject, "Custom stamping, bates stamping during export.", Required = false)]
        public CustomStamping CustomStamping
        {
            get;
            set;
        }
        [DataMember]
        [TaskProperty("Export Native", PropertyValueType.JsonObject, "Export document sections in native format.", Required = false)]
        public bool ExportSectionsNativeDocument
        {
            get;
            set;
        }
        /// <summary>
        /// Marked required and created empty by the constructor.
        /// </summary>
        [DataMember]
        [TaskProperty("Query", PropertyValueType.JsonObject, "The query for processing.", Required = true)]
        public Query Query
        {
            get;
            set;
        }

        [DataMember]
        [TaskProperty("External Post Processing", PropertyValueType.JsonObject, "Post processing executable or script", Required = false)]
        public string PostProcessingExecutableOrScript
        {
            get;
            set;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Sets defaults that subclasses inherit; the remaining flags keep their false default and
        /// PublicKeyPath stays null.
        /// </summary>
        public TargetBase()
        {
            this.TargetDefined = TargetType.None;
            this.ExportWithAnnotations = false;
            this.ExportSectionsNativeDocument = false;
            this.CustomStamping = new CustomStamping();
            this.Query = new Query();
        }
        #endregion
    }
}
