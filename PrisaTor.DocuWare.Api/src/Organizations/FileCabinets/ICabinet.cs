using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets
{
	/// <summary>
	///     An instance of a DocuWare Cabinet.
	/// </summary>
	public interface ICabinet : ILoadable
	{
		#region Public Members Partial Class Dependent

		/// <summary>
		///     Unique GUID
		/// </summary>
		String Id { get; }

		/// <summary>
		///     Name of the Cabinet as defined in the DIOBS Client
		/// </summary>
		String Name { get; }

		/// <summary>
		///     Displayed Color within Client
		/// </summary>
		String Color { get; }

		/// <summary>
		///     Indicates if the Cabinet is the default.
		/// </summary>
		Boolean Default { get; }

		/// <summary>
		///     List of fields, if authorization is not sufficient the list will be empty.
		///     <see cref="Rights"/>
		/// </summary>
		List<ICabinetField> Fields { get; }

		/// <summary>
		///     Determines if index entries are added in upper case.
		/// </summary>
		Boolean AddIndexEntriesUpperCase { get; }

		/// <summary>
		///     Field will be available for searching.
		///     <see cref="ICabinetField.IsSearchField"/>
		/// </summary>
		Boolean Usable { get; }

		/// <summary>
		///     The level of rights available to perform actions.
		///     <b>DO NOT USE!!</b>
		/// </summary>
		List<Right> Rights { get; }

		/// <summary>
		///     Create a field to use.
		/// </summary>
		/// <param name="DbName"></param>
		/// <param name="value"></param>
		/// <param name="fieldtype"></param>
		/// <returns>PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata.IIndexField</returns>
		IIndexField CreateIndexField( String DbName, object value, FieldType fieldtype );

		/// <summary>
		///     Obtain the values available for the current config and value.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		ISelectList GetSelectList( SelectListRequest request );

		/// <summary>
		///     Obtain the values available for the current config and value.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		Task<ISelectList> GetSelectListAsync( SelectListRequest request );

		/// <summary>
		/// Like GetSelectList, but the request's query expression narrows the values returned.
		/// </summary>
		ISelectList GetSelectiveSelectList( SelectiveSelectListRequest request );

		Task<ISelectList> GetSelectiveSelectListAsync( SelectiveSelectListRequest request );

		/// <summary>
		/// Result, search and info dialogs each have a list form and a by-id form, both blocking
		/// and async.
		/// </summary>
		List<IDialog> GetResultDialogs();

		Task<List<IDialog>> GetResultDialogsAsync();

		IDialog GetResultDialog( string id );

		Task<IDialog> GetResultDialogAsync( string id );

		List<IDialog> GetSearchDialogs();

		Task<List<IDialog>> GetSearchDialogsAsync();

		IDialog GetSearchDialog( string id );

		Task<IDialog> GetSearchDialogAsync( string id );

		List<IDialog> GetInfoDialogs();

		Task<List<IDialog>> GetInfoDialogsAsync();

		IDialog GetInfoDialog( string id );

		Task<IDialog> GetInfoDialogAsync( string id );

		/// <summary>
		/// Store dialogs return their own interface, separate from the other dialog kinds.
		/// </summary>
		List<IStoreDialog> GetStoreDialogs();

		Task<List<IStoreDialog>> GetStoreDialogsAsync();

		IStoreDialog GetStoreDialog( string id );

		Task<IStoreDialog> GetStoreDialogAsync( string id );

		/// <summary>
		/// Runs a query on this cabinet and returns the results.
		/// </summary>
		IQueryResult GetQueryResults();

		Task<IQueryResult> GetQueryResultsAsync();
      
		/// <summary>
		/// Creates a batch update to fill in and then send with PutBatchUpdate.
		/// </summary>
		IBatchUpdateProcess CreateBatchUpdate();

		IBatchUpdateResults PutBatchUpdate( IBatchUpdateProcess request );

		Task<IBatchUpdateResults> PutBatchUpdateAsync( IBatchUpdateProcess request );

		#endregion
	}
}
