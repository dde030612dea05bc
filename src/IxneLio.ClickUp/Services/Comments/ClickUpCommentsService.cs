/*
 * Creates and reads comments on a ClickUp task. Reads go through the client's cache under a key
 * built from the service name, method name and task id. A successful create evicts those keys for
 * the same task, so the next read fetches fresh comments. Exceptions thrown while sending or
 * deserializing are returned as failed results instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using IxneLio.ClickUp.Models.Entities.Comments;
using IxneLio.ClickUp.Models.Entities.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.ClickUp.Models.Responses;
using IxneLio.Core.Caching;
using IxneLio.Core.Client;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Comments;

internal class ClickUpCommentsService(ClickUpClient client) : BaseService<ClickUpClient>(client), IClickUpCommentsService
{
    public async Task<HttpClientResult> CreateAsync(ClickUpTaskId id, CreateComment comment)
    {
        HttpResponseMessage response;

        try
        {
            var request = Client.BuildRequest(HttpMethod.Post, Client.BaseUrl + "/task/" + id.Value + "/comment");

            response = await Client.SendRequestAsync(request, comment);
        }
        catch (Exception ex)
        {
            // An exception from building or sending becomes a failed result, and the cache is left
            // untouched.
            return Client.GetResult(ex);
        }

        var result =  Client.GetResult(response);

        if (result.IsSuccessful)
        {
            // Matching is by substring, so for task id 12 a cached key that mentions 123 is
            // removed too.
            Client.Cache.EmptyByPredicate(key => key.Contains(nameof(ClickUpCommentsService)) && key.Contains(nameof(GetTaskCommentsAsync)) && key.Contains(id.Value));
        }

        return result;
    }

    public async Task<HttpClientResult<List<ClickUpComment>>> GetTaskCommentsAsync(ClickUpTaskId taskId)
    {
        return await Client.GetCachedResult<List<ClickUpComment>>(CacheKeyFactory.CreateKey(nameof(ClickUpCommentsService), nameof(GetTaskCommentsAsync), taskId), async ct =>
        {
            HttpResponseMessage response;
            GetClickUpComments model;

            try
            {
                var request = Client.BuildRequest(HttpMethod.Get, Client.BaseUrl + "/task/" + taskId.Value + "/comment");

                response = await Client.SendRequestAsync(request);
                
                // The response wraps the list, and only its Comments property is returned below.
                // That line is reached only when neither call threw.
                model = await Client.DeserializeJsonResponse<GetClickUpComments>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<List<ClickUpComment>>(ex);
            }

            return Client.GetResult(response, model.Comments);
        });
    }
}
