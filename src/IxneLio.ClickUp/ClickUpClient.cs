/*
 * Entry point of the ClickUp integration: it hands the HttpClient, cache, API base address and
 * caching options to BaseAuthClient, then creates one service per resource area. Each service is
 * given this client, so all requests, results and cache entries go through the shared base
 * plumbing. The services reach the cache through the internal Cache property to evict stale
 * entries after writes.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.ClickUp.Services.Attachments;
using IxneLio.ClickUp.Services.Comments;
using IxneLio.ClickUp.Services.Folders;
using IxneLio.ClickUp.Services.Lists;
using IxneLio.ClickUp.Services.Spaces;
using IxneLio.ClickUp.Services.Tasks;
using IxneLio.Core.Caching;
using IxneLio.Core.Client;
using Microsoft.Extensions.Options;

namespace IxneLio.ClickUp;

public sealed class ClickUpClient : BaseAuthClient, IClickUpClient
{
    private readonly HttpClient _client;
    private readonly ClickUpOptions _options;
    private readonly ICachingService _cache;

    /// <summary>
    /// Internal so the resource services in this assembly can remove cached read results after a
    /// successful write.
    /// </summary>
    internal ICachingService Cache => _cache;

    public IClickUpListService Lists { get; set; }
    public IClickUpTaskService Tasks { get; set; }
    public IClickUpSpaceService Spaces { get; set; }
    public IClickUpCommentsService Comments { get; set; }
    public IClickUpFolderService Folders { get; set; }
    public IClickUpAttachmentsService Attachments { get; set; }

    public ClickUpClient(HttpClient client, ICachingService cache, IOptions<ClickUpOptions> options) : base(client, cache, "https://api.clickup.com/api/v2", options.Value.CachingOptions)
    {
        _client = client;
        _options = options.Value;
        _cache = cache;

        // The services are built last, after the fields are set, because each one keeps a
        // reference to this instance.
        Lists = new ClickUpListService(this);
        Tasks = new ClickUpTaskService(this);
        Spaces = new ClickUpSpaceService(this);
        Comments = new ClickUpCommentsService(this);
        Folders = new ClickUpFolderService(this);
        Attachments = new ClickUpAttachmentsService(this);
    }

    public override List<KeyValuePair<string, string>> AddAuthorization(List<KeyValuePair<string, string>>? headers = null)
    {
        headers ??= new List<KeyValuePair<string, string>>();

        // The token is used as the whole header value, with no scheme prefix, so an unset token
        // yields an empty value.
        headers.Add(new KeyValuePair<string, string>("Authorization", _options.APIToken));
        
        return headers;
    }

    internal async Task<HttpResponseMessage> SendAttachments(HttpRequestMessage request, CreateClickUpAttachment attachment)
    {
        using var content = new MultipartFormDataContent();
        
        foreach (var item in attachment.Attachments)
        {
            var fileContent = new StreamContent(item.File);
            fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(item.ContentType);
            
            // Every file becomes a part named attachment, carrying its own file name and content
            // type.
            content.Add(fileContent, "attachment", item.FileName);
        }

        request.Content = content;

        return await base.SendRequestAsync(request);
    }
}
