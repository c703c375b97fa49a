/*
 * Declares what a file cabinet dialog exposes: identifying properties, its field list and type,
 * and sync/async pairs of calls for select lists, query results, full-text checks by document id,
 * and fetching the dialog it is assigned to. Through ILoadable, implementers also carry a loaded
 * flag and load methods next to these members.
 */
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs
{
    public interface IDialog : ILoadable
    {
        // return id of this dialog
        string Id { get; }

        // Id of assigned dialog
        string AssignedDialogId { get; }

        // Dialog settings
        // DocuWare Desktop Client colorized red, blue or green 
        string Color { get; }

        string DisplayName { get; }

        string CabinetId { get; }

        string CabinetName { get; }

        // This dialog is the standard dialog of the whole document drawer  
        bool IsDefault { get; }

        List<IDialogField> Fields { get; }

        DialogTypes Type { get; }

        ISelectList GetSelectList(SelectListRequest request);

        Task<ISelectList> GetSelectListAsync(SelectListRequest request);

        ISelectList GetSelectiveSelectList(SelectiveSelectListRequest request);

        Task<ISelectList> GetSelectiveSelectListAsync(SelectiveSelectListRequest request);

        IQueryResult GetQueryResults(QueryExpression expression);

        Task<bool> GetDocumentHasFullTextHitAsync(long docid, string fulltextsearch);

        bool GetDocumentHasFullTextHit(long docid, string fulltextsearch);

        IDocumentTextContent GetDocumentFullTextShot(long docid);

        Task<IDocumentTextContent> GetDocumentFullTextShotAsync(long docid);

        Task<IQueryResult> GetQueryResultsAsync(QueryExpression expression);

        /// <summary>
        /// Returns an IDialog, so the assigned dialog can be queried through the same members as
        /// this one.
        /// </summary>
        IDialog GetAssignedDialog();

        Task<IDialog> GetAssignedDialogAsync();
    }
}
