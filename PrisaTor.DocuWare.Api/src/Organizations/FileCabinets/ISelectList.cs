/*
 * Contract for a list of string values, with a synchronous and an asynchronous GetNext that return
 * more strings.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets
{
	public interface ISelectList
	{
		List<String> Value { get; }
		List<String> GetNext();
		Task<List<String>> GetNextAsync();
	}
}
