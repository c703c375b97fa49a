using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query
{
    /// <summary>
    /// One page of query results; the Get methods return other pages as new results.
    /// </summary>
    public interface IQueryResult : ILoadable
    {
        // If more items are there
        bool HasMore { get; }

        //start documents page 
        List<IDocument> Items { get; }

        IDocument FindDocumentById(int id);

        Task<IDocument> FindDocumentByIdAsync(int id);

        ICountPlus Count { get; }

        string Title { get; }

        // Cached query timestamp
        DateTime TimeStamp { get; }

        // Get a datatable of the result set
        DataTable ToDataTable(IDialog resultdialog);

        Task<DataTable> ToDataTableAsync(IDialog resultdialog);

        /// <summary>
        /// Fetches every page in one result, which can be costly on large queries.
        /// </summary>
        IQueryResult GetAllResults();

        Task<IQueryResult> GetAllResultsAsync();

        // get the next set of documents within the dialog
        IQueryResult GetNext();

        Task<IQueryResult> GetNextAsync();

        // get the previous set of documents within the dialog
        IQueryResult GetPrevious();

        Task<IQueryResult> GetPreviousAsync();

        // get the first set of documents within the dialog
        IQueryResult GetFirst();

        Task<IQueryResult> GetFirstAsync();

        // initialize a new batch process
        IBatchUpdateProcess CreateBatchUpdateRequest();

         //  Update Fields on Database recordds
         //  https://developer.docuware.com/rest/webservices/filecabinet/resources/fileCabinetsOrganizationIndexFileCabinetGuid/index.html#IndexFileCabinetMultiUpdate
         //  or https://developer.docuware.com/rest/webservices/integration/#tag/Multi-Update-Index-Fields
        IBatchUpdateResults BatchUpdateIndexFields(IBatchUpdateProcessData request);

        Task<IBatchUpdateResults> BatchUpdateIndexFieldsAsync(IBatchUpdateProcessData request);
    }
}
