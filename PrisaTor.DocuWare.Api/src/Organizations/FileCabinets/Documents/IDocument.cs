using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
    /// <summary>
    /// Marked as a data contract so the download type can be serialized by value; keep the numbers
    /// stable.
    /// </summary>
    [DataContract]
    public enum FileDownLoadType
    {
        [EnumMember]
        Auto = 0,
        [EnumMember]
        Zip = 1,
        [EnumMember]
        PDF = 2,
        [EnumMember]
        Document = 3,
        [EnumMember]
        Attachment = 4,

        // Other names of the same download types.
        [XmlIgnore] Default = Auto,
        [XmlIgnore] Pdf = PDF,
        [XmlIgnore] Native = Document
    }

    /// <summary>
    /// A stored document or database record; its members may need LoadSelf before they are filled
    /// in.
    /// </summary>
    public interface IDocument : ILoadable
    {
        // returns the id (it is an int)
        int Id { get; }

        // for metadata records and other records which does not have a filetype
        string ContentType { get; }

        // is a metadata record/database record
        bool IsDbRecord { get; }

        DateTime CreatedAt { get; }

        List<IIndexField> Fields { get; }

        /// <summary>
        /// Reads or writes one index field by its database name, not its display name.
        /// </summary>
        IIndexField this[string dbfieldname] { get; set; }

        /// <summary>
        /// Builds lock info only; pass it to LockDocument to apply it.
        /// </summary>
        ILockInfo Create20SecondLock();

        ILockInfo CreateLockRelease();

        void LockDocument(ILockInfo info);

        Task<FileDownloadResult> GetFileDownload(FileDownload request);

        /// <summary>
        /// Section numbers select one entry of Sections.
        /// </summary>
        Task<FileDownloadResult> GetSectionDownload(FileDownload request, int sectionnum);

        Task DeleteSelfAsync();

        // Size of the file in DocuWare in bytes
        long FileSize { get; }

        // Last modified date of document in DocuWare
        DateTime LastModified { get; }

        // List of sections if the document is sectioned, else just one section with page range 1 to pages count of document.
        List<ISection> Sections { get; }

        // Name of the file in DocuWare
        string Title { get; }

        // Total amount of pages in DocuWare
        int TotalPages { get; }

        // Get first page thumbnail
        Image GetThumbNail();

        Task<Image> GetThumbNailAsync();

        /// <summary>
        /// Only the fields passed in are sent for update.
        /// </summary>
        void UpdateIndexFields(List<IIndexField> fieldstoupdate);

        Task UpdateIndexFieldsAsync(List<IIndexField> fieldstoupdate);

        /// <summary>
        /// Gives access to the underlying object when it is of type T.
        /// </summary>
        T TryGetInternalAs<T>();
    }
}
