// Stand-in for the DocuWare .NET client and server: response and error types of the HTTP layer.
using System;
using System.Net;
using System.Net.Http.Headers;

namespace DocuWare.Services.Http
{
    /// <summary>A server reply: status, content or the error, and the content headers of streams.</summary>
    public class DeserializedHttpResponse<T>
    {
        public T Content { get; internal set; }
        public HttpStatusCode StatusCode { get; internal set; }
        public bool IsSuccessStatusCode => (int)StatusCode >= 200 && (int)StatusCode < 300;
        public Exception Exception { get; internal set; }
        public HttpContentHeaders ContentHeaders { get; internal set; }

        public static implicit operator T(DeserializedHttpResponse<T> response) => response == null ? default : response.Content;

        internal static DeserializedHttpResponse<T> Ok(T content, HttpContentHeaders headers = null) =>
            new DeserializedHttpResponse<T> { Content = content, StatusCode = HttpStatusCode.OK, ContentHeaders = headers };

        internal static DeserializedHttpResponse<T> Fail(HttpStatusCode status, string message) =>
            new DeserializedHttpResponse<T> { StatusCode = status, Exception = new Client.HttpClientRequestException(status, message) };
    }
}

namespace DocuWare.Services.Http.Client
{
    /// <summary>A refused request; the message starts with the status code, e.g. "401 Unauthorized: ...".</summary>
    public class HttpClientRequestException : Exception
    {
        public HttpClientRequestException(HttpStatusCode status, string message)
            : base($"{(int)status} {status}: {message}")
        {
            StatusCode = status;
            Error = new Error { Message = message };
        }

        public HttpStatusCode StatusCode { get; }
        public Error Error { get; }
    }

    /// <summary>A file to upload: its stream, name and content type.</summary>
    public interface IFileUploadInfo
    {
        string ContentType { get; }
        string Name { get; }
        long Length { get; }
        DateTime LastWriteTimeUtc { get; }
        System.IO.Stream CreateStream();
        void DisposeStream();
    }

    /// <summary>The server's error text.</summary>
    public class Error
    {
        public string Message { get; internal set; }
    }
}
