using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.Baskets
{
	/// <summary>
	///     Exposes Existing Basket requests.
	/// </summary>
	public interface IBasket : ILoadable
	{
		#region Public Members Partial Class Dependent

		/// <summary>
		///     Unique GUID for Basket.
		/// </summary>
		String Id { get; }
      
		/// <summary>
		///     Name of the Basket, defined in DW DIOBS
		/// </summary>
		String Name { get; }
      
		/// <summary>
		///     Unique GUID for the Assigned Cabinet
		/// </summary>
		String AssignedCabinetId { get; }

		/// <summary>
		///     Any color Selected within DW DIOBS
		/// </summary>
		String Color { get; }

		/// <summary>
		///     Is set to the default basket.
		/// </summary>
		bool Default { get; }

		/// <summary>
		///     List of fields, if authorization is not sufficient the list will be empty.
		///     <see cref="Rights"/>
		/// </summary>
		List<ICabinetField> Fields { get; }

		/// <summary>
		///     Is the field available for search/store requests?
		/// </summary>
		Boolean Usable { get; }

		/// <summary>
		///     The level of rights available to perform actions.
		///     <b>DO NOT USE!!</b>
		/// </summary>
		List<Right> Rights { get; }
      
		/// <summary>
		///     Obtain all documents in Basket.
		/// </summary>
		/// <returns></returns>
		List<IDocument> GetDocuments();

		/// <summary>
		///     Obtain all documents in Basket.
		/// </summary>
		/// <returns></returns>
		Task<List<IDocument>> GetDocumentsAsync();

		/// <summary>
		///     Create document for upload.
		/// </summary>
		/// <returns>PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument</returns>
		IDocument CreateDocument();

		/// <summary>
		///     Obtain the document based off of the id.
		/// </summary>
		/// <param name="docid"></param>
		/// <returns></returns>
		IDocument GetDocument( int docid );

		/// <summary>
		///     Obtain the document based off of the id.
		/// </summary>
		/// <param name="docid"></param>
		/// <returns></returns>
		Task<IDocument> GetDocumentAsync( int docid );

		/// <summary>
		///     Store document to Cabinet.
		/// </summary>
		int StoreDocumentToCabinet( IDocument document );

		/// <summary>
		///     Store document to Cabinet.
		/// </summary>
		Task<int> StoreDocumentToCabinetAsync( IDocument document );

		/// <summary>
		///     Imports a list of non-primative objects..
		/// </summary>
		/// <param name="files"></param>
		/// <returns></returns>
		int ImportDocuments( String[] files );
		
		/// <summary>
		///     Imports a list of non-primative objects..
		/// </summary>
		/// <param name="files"></param>
		/// <returns></returns>
		Task<int> ImportDocumentsAsync( String[] files );
		
		/// <summary>
		///     Imports a list of non-primative objects..
		/// </summary>
		/// <param name="IndexData"></param>
		/// <param name="files"></param>
		/// <returns></returns>
		int ImportDocuments( IIndexField[] IndexData, String[] files );
		
		/// <summary>
		///     Imports a list of non-primative objects..
		/// </summary>
		/// <param name="IndexData"></param>
		/// <param name="files"></param>
		/// <returns></returns>
		Task<int> ImportDocumentsAsync( IIndexField[] IndexData, String[] files );
		
		#endregion
	}
}
