// Stand-in for IxneLio.Core (not served by any registry): the result of an API call.
using System.Net;

namespace IxneLio.Core.Http;

public class HttpClientResult
{
    public bool IsSuccessful { get; set; }
    public HttpStatusCode? StatusCode { get; set; }
    public string? ErrorMessage { get; set; }
}

public class HttpClientResult<T> : HttpClientResult
{
    public T? Data { get; set; }
}
