/*
 * Reads ClickUp spaces, either one space by id or every space of a team. Each read goes through
 * the client's cache under a key of service name, method name and id. Each lambda sends a GET and
 * deserializes the JSON body. When sending or deserializing fails, it returns a failed result
 * instead of throwing. There are no writes here, so no cache entry is evicted by this file.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IxneLio.ClickUp.Models.Entities;
using IxneLio.ClickUp.Models.Responses;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.Core.Caching;
using IxneLio.Core.Client;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Spaces;

internal class ClickUpSpaceService(ClickUpClient client) : BaseService<ClickUpClient>(client), IClickUpSpaceService
{
    public async Task<HttpClientResult<ClickUpSpace>> GetAsync(ClickUpSpaceId id)
    {
        return await Client.GetCachedResult<ClickUpSpace>(CacheKeyFactory.CreateKey(nameof(ClickUpSpaceService), nameof(GetAsync), id), async ct =>
        {
            HttpResponseMessage response;
            ClickUpSpace model;

            try
            {
                var request = Client.BuildRequest(HttpMethod.Get, Client.BaseUrl + "/space/" + id.Value);

                response = await Client.SendRequestAsync(request);
                
                // A single space is deserialized directly, while the team endpoint below is
                // unwrapped through GetClickUpSpaces.
                model = await Client.DeserializeJsonResponse<ClickUpSpace>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<ClickUpSpace>(ex);
            }

            return Client.GetResult(response, model);
        });
    }

    public async Task<HttpClientResult<List<ClickUpSpace>>> GetAllByTeamIdAsync(ClickUpTeamId id)
    {
        return await Client.GetCachedResult<List<ClickUpSpace>>(CacheKeyFactory.CreateKey(nameof(ClickUpSpaceService), nameof(GetAllByTeamIdAsync), id), async ct =>
        {
            HttpResponseMessage response;
            GetClickUpSpaces model;

            try
            {
                var request = Client.BuildRequest(HttpMethod.Get, Client.BaseUrl + "/team/" + id.Value + "/space");

                response = await Client.SendRequestAsync(request);
                
                model = await Client.DeserializeJsonResponse<GetClickUpSpaces>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<List<ClickUpSpace>>(ex);
            }

            // Only the Spaces list leaves the wrapper. This line runs only when no exception
            // occurred, so model is set.
            return Client.GetResult(response, model.Spaces);
        });
    }
}
