// Stand-in for IxneLio.Core (not served by any registry): the base of the typed API clients.
using System.Net.Http.Headers;
using System.Text;
using IxneLio.Core.Caching;
using IxneLio.Core.Http;
using Newtonsoft.Json;

namespace IxneLio.Core.Client;

public interface IBaseClient;

public class CachingOptions
{
    // How long a successful result stays cached; zero caches nothing.
    public TimeSpan Duration { get; set; } = TimeSpan.FromMinutes(5);
}

public abstract class BaseService<TClient>(TClient client)
{
    protected TClient Client { get; } = client;
}

public abstract class BaseAuthClient(HttpClient httpClient, ICachingService cache, string baseUrl, CachingOptions? cachingOptions) : IBaseClient
{
    private readonly TimeSpan _cacheDuration = (cachingOptions ?? new CachingOptions()).Duration;

    public string BaseUrl { get; } = baseUrl;

    public abstract List<KeyValuePair<string, string>> AddAuthorization(List<KeyValuePair<string, string>>? headers = null);

    public HttpRequestMessage BuildRequest(HttpMethod method, string url)
    {
        var request = new HttpRequestMessage(method, url);
        foreach (var header in AddAuthorization())
            request.Headers.TryAddWithoutValidation(header.Key, header.Value);
        return request;
    }

    public Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request) => httpClient.SendAsync(request);

    public Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request, object body)
    {
        request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, new MediaTypeHeaderValue("application/json"));
        return SendRequestAsync(request);
    }

    public async Task<T> DeserializeJsonResponse<T>(HttpResponseMessage response) =>
        JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync())!;

    public HttpClientResult GetResult(HttpResponseMessage response) => Fill(new HttpClientResult(), response);

    public HttpClientResult<T> GetResult<T>(HttpResponseMessage response, T data)
    {
        var result = Fill(new HttpClientResult<T>(), response);
        result.Data = result.IsSuccessful ? data : default;
        return result;
    }

    public HttpClientResult GetResult(Exception exception) => new() { ErrorMessage = exception.Message };

    public HttpClientResult<T> GetResult<T>(Exception exception) => new() { ErrorMessage = exception.Message };

    public async Task<HttpClientResult<T>> GetCachedResult<T>(string key, Func<CancellationToken, Task<HttpClientResult<T>>> factory)
    {
        if (cache.TryGet(key, out HttpClientResult<T>? cached))
            return cached!;

        var result = await factory(CancellationToken.None);
        if (result.IsSuccessful && _cacheDuration > TimeSpan.Zero)
            cache.Set(key, result, _cacheDuration);
        return result;
    }

    private static TResult Fill<TResult>(TResult result, HttpResponseMessage response) where TResult : HttpClientResult
    {
        result.IsSuccessful = response.IsSuccessStatusCode;
        result.StatusCode = response.StatusCode;
        if (!result.IsSuccessful)
            result.ErrorMessage = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        return result;
    }
}
