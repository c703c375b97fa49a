/*
 * Exposes an endpoint URI, an HttpClient and a disposable claim to REST implementations.
 */
using System;
using System.Net.Http;

namespace PrisaTor.DocuWare.Api.REST
{
    internal interface IRestConnected
	{
		Uri GetEndPoint();
		HttpClient GetClient();
		IDisposable Claim();


	}
}
