using PrisaTor.DocuWare.Api.customs;
using System;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
    /// <summary>
    /// One stored file of a document; an unsectioned document still has one section.
    /// </summary>
    public interface ISection : ILoadable
    {
        /// <summary>
        /// Modified Date of the section
        /// </summary>
        DateTime ContentModified { get; }

        /// <summary>
        /// Content type of Section e.g  application/pdf
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// Size of section in bytes
        /// </summary>
        long FileSize { get; }

        /// <summary>
        /// Identifier of Section
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Original file name of the file which was sectioned
        /// </summary>
        string OriginalFileName { get; }

        /// <summary>
        /// Pager of sections's pages
        /// </summary>
        IPager Pages { get; }

        // get bytes of a section
        byte[] GetRawSectionData();

        //update a raw content section for update to docuware
        void UpdateRawSectionData(byte[] updatedcontents);
    }
}
