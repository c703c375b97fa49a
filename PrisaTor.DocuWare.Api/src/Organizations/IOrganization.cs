using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.Baskets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations
{
	/// <summary>
	/// An organization on the server, through which its file cabinets and baskets are reached; each
	/// lookup has a blocking and an async form.
	/// </summary>
	public interface IOrganization : ILoadable
  {
		#region Public Members Partial Class Dependent

		/// <summary>
		/// Identifier of the organization, passed to GetOrganization to fetch it again.
		/// </summary>
		String Id { get; }

		/// <summary>
		///     Name of Organization defined in DW.
		/// </summary>
		String Name { get; }

		/// <summary>
		///     Get's Available Cabinets for THIS Organization 
		/// </summary>
		List<ICabinet> GetFileCabinets();

		/// <summary>
		///     Get's Available Cabinets for THIS Organization 
		/// </summary>
		Task<List<ICabinet>> GetFileCabinetsAsync();

		/// <summary>
		///     Retrieve specific cabinet defined by GUID - Id
		/// </summary>
		/// <param name="id">Unique GUID</param>
		/// <returns></returns>
		ICabinet GetFileCabinet(string id);

		/// <summary>
		///     Retrieve specific cabinet defined by GUID - Id
		/// </summary>
		/// <param name="id">Unique GUID</param>
		/// <returns></returns>
		Task<ICabinet> GetFileCabinetAsync(string id);

		/// <summary>
		///     Obtain the baskset defined.
		/// </summary>
		/// <returns></returns>
		List<IBasket> GetBaskets();

		/// <summary>
		///     Obtain the baskset defined.
		/// </summary>
		/// <returns></returns>
		Task<List<IBasket>> GetBasketsAsync();

		/// <summary>
		///     Retrieve a basket by Unique GUID - Id
		/// </summary>
		/// <returns></returns>
		IBasket GetBasket(string id);

		/// <summary>
		///     Retrieve a Basket by unique GUID - Id
		/// </summary>
		/// <param name="id">Unique GUID</param>
		/// <returns></returns>
		Task<IBasket> GetBasketAsync(string id);
 
		/// <summary>
		///     Additional Information provided from Server does not directly map to a field
		/// </summary>
		List<String> AddressLines { get; }

		/// <summary>
		///     Additional Information provided from Server does not directly map to a field
		/// </summary>
		String Administrator { get; }

		/// <summary>
		///     Additional Information provided from Server does not directly map to a field
		/// </summary>
		List<String> CompanyNames { get; }

		/// <summary>
		///     Additional Information provided from Server does not directly map to a field
		/// </summary>
		String EMail { get; }

		/// <summary>
		///     Additional Information provided from Server does not directly map to a field
		/// </summary>
		String OrganizationType { get; }

		/// <summary>
		///     Additional Information provided from Server does not directly map to a field
		/// </summary>
		String RuntimeVersion { get; }

		/// <summary>
		///     Additional Information provided from Server does not directly map to a field
		/// </summary>
		String SystemNumber { get; }
		#endregion
	}
}
