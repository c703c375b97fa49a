/*
 * Adds document storing to the dialog contract. Each store operation has a sync and an async form,
 * in a plain and a chunked variant. It takes either an existing IDocument with field mappings, a
 * status callback and an annotations flag, or a single StoreParameter. Only the async overloads
 * that take an IDocument also take a CancellationToken.
 */
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs
{
    public interface IStoreDialog : IDialog, ILoadable
    {
        /// <summary>
        /// Stores a document.
        /// </summary>
        /// <param name="storedoc">The document to store</param>
        /// <param name="fieldmappings">List of custom field mappings to store on document</param>
        /// <param name="actionstatus">set an action to status updates</param>
        /// <param name="keepannotations">to keep annotations</param>
        IDocument StoreDocument(IDocument storedoc, List<FieldExportMap> fieldmappings, Action<string> actionstatus, bool keepannotations);

        /// <summary>
        /// Same inputs as the StoreDocument overload above, with the CancellationToken placed
        /// between the field mappings and the status callback.
        /// </summary>
        Task<IDocument> StoreDocumentAsync(IDocument storedoc, List<FieldExportMap> fieldmappings, CancellationToken token, Action<string> actionstatus, bool keepannotations);

        IDocument StoreDocument(StoreParameter param);

        Task<IDocument> StoreDocumentAsync(StoreParameter param);

        IDocument StoreSectionedDocument(StoreParameter param);

        Task<IDocument> StoreSectionedDocumentAsync(StoreParameter param);

        // Chunked methods
        IDocument ChunkStoreDocument(IDocument storedoc, List<FieldExportMap> fieldmappings, Action<string> actionstatus, bool keepannotations);

        Task<IDocument> ChunkStoreDocumentAsync(IDocument storedoc, List<FieldExportMap> fieldmappings, CancellationToken token, Action<string> actionstatus, bool keepannotations);

        IDocument ChunkStoreDocument(StoreParameter param);

        Task<IDocument> ChunkStoreDocumentAsync(StoreParameter param);

        IDocument ChunkStoreSectionedDocument(StoreParameter param);

        Task<IDocument> ChunkStoreSectionedDocumentAsync(StoreParameter param);

        /// <summary>
        /// Takes the raw bytes, their content type and a name beside the StoreParameter, instead of
        /// an IDocument.
        /// </summary>
        IDocument StoreContentAutoChunk(StoreParameter param, byte[] content, string contenttype, string name);

        Task<IDocument> StoreContentAutoChunkAsync(StoreParameter param, byte[] content, string contenttype, string name);
    }
}
