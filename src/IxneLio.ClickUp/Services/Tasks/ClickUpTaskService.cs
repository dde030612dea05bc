/*
 * Reads, creates and updates ClickUp tasks. Reads run through the client's cache with the query
 * string from GetTasksParameters passed into the key, so each filter combination is cached
 * separately. Writes go straight to the API. Only when the result is successful do they evict
 * cached reads that the change could make stale. All methods return exceptions as failed results.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.ClickUp.Models.Entities.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.ClickUp.Models.Requests.Parameters;
using IxneLio.ClickUp.Models.Responses;
using IxneLio.Core.Caching;
using IxneLio.Core.Client;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Tasks;

internal class ClickUpTaskService(ClickUpClient client) : BaseService<ClickUpClient>(client), IClickUpTaskService
{
    public async Task<HttpClientResult<ClickUpTask>> GetAsync(ClickUpTaskId id, GetTasksParameters? parameters = null)
    {
        // A null argument becomes default parameters, so Query() can always be called.
        parameters = parameters ?? new GetTasksParameters();
        
        // Computed once and used both in the key and the URL, which keeps the cached entry tied to
        // the exact request sent.
        var queryString = parameters.Query();
        return await Client.GetCachedResult<ClickUpTask>(CacheKeyFactory.CreateKey(nameof(ClickUpTaskService), nameof(GetAsync), id, queryString), async ct =>
        {
            HttpResponseMessage response;
            ClickUpTask model;

            try
            {
                // The query string is appended with no separator, so any leading question mark
                // must come from Query().
                var request = Client.BuildRequest(HttpMethod.Get, $"{Client.BaseUrl}/task/{id.Value}{queryString}");

                response = await Client.SendRequestAsync(request);
                
                model = await Client.DeserializeJsonResponse<ClickUpTask>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<ClickUpTask>(ex);
            }

            return Client.GetResult(response, model);
        });
    }

    public async Task<HttpClientResult<List<ClickUpTask>>> GetAllAsync(ClickUpListId id, GetTasksParameters? parameters = null)
    {
        parameters = parameters ?? new GetTasksParameters();

        var queryString = parameters.Query();
        return await Client.GetCachedResult<List<ClickUpTask>>(CacheKeyFactory.CreateKey(nameof(ClickUpTaskService), nameof(GetAllAsync), id, queryString), async ct =>
        {
            HttpResponseMessage response;
            GetClickUpTasks model;

            try
            {
                var request = Client.BuildRequest(HttpMethod.Get, $"{Client.BaseUrl}/list/{id.Value}/task{queryString}");

                response = await Client.SendRequestAsync(request);
                
                model = await Client.DeserializeJsonResponse<GetClickUpTasks>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<List<ClickUpTask>>(ex);
            }

            // Only the Tasks list from the GetClickUpTasks wrapper is returned.
            return Client.GetResult(response, model.Tasks);
        });
    }

    public async Task<HttpClientResult<ClickUpTask>> CreateAsync(ClickUpListId id, CreateTask task)
    {
        HttpResponseMessage response;
        ClickUpTask model;

        try
        {
            var request = Client.BuildRequest(HttpMethod.Post, Client.BaseUrl + "/list/" + id.Value + "/task");

            response = await Client.SendRequestAsync(request, task);
            
            // The created task returned by the API becomes the result value.
            model = await Client.DeserializeJsonResponse<ClickUpTask>(response);
        }
        catch (Exception ex)
        {
            return Client.GetResult<ClickUpTask>(ex);
        }

        var result =  Client.GetResult(response, model);

        if (result.IsSuccessful)
        {
            // Evicts every cached GetAllAsync read for this list, whatever its query string,
            // because the predicate does not check the query. A new task can appear under any
            // filter.
            Client.Cache.EmptyByPredicate(key => key.Contains(nameof(ClickUpTaskService)) && key.Contains(nameof(GetAllAsync)) && key.Contains(id.Value));
        }

        return result;
    }

    public async Task<HttpClientResult<ClickUpTask>> UpdateAsync(ClickUpTaskId id, UpdateTask task)
    {
        HttpResponseMessage response;
        ClickUpTask model;

        try
        {
            var request = Client.BuildRequest(HttpMethod.Put, Client.BaseUrl + "/task/" + id.Value);

            response = await Client.SendRequestAsync(request, task);
            
            model = await Client.DeserializeJsonResponse<ClickUpTask>(response);
        }
        catch (Exception ex)
        {
            return Client.GetResult<ClickUpTask>(ex);
        }

        var result = Client.GetResult(response, model);

        if (result.IsSuccessful)
        {
            // The task's list id is not available here, so every cached GetAllAsync entry is
            // dropped along with this task's GetAsync entries. For example, if task 9x is cached
            // under two different query strings, both GetAsync entries go.
            Client.Cache.EmptyByPredicate(key => (key.Contains(nameof(ClickUpTaskService)) && key.Contains(nameof(GetAsync)) && key.Contains(id.Value)) || (key.Contains(nameof(ClickUpTaskService)) && key.Contains(nameof(GetAllAsync))));
        }

        return result;
    }
}
