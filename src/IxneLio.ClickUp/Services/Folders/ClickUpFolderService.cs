/*
 * Reads the folders of a ClickUp space through the client's cache, keyed by service name, method
 * name and space id. The lambda given to GetCachedResult sends GET /space/{id}/folder and unwraps
 * the Folders list from the response model. Any exception from sending or deserializing becomes a
 * failed result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.ClickUp.Models.Responses;
using IxneLio.Core.Caching;
using IxneLio.Core.Client;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Folders;

internal class ClickUpFolderService(ClickUpClient client) : BaseService<ClickUpClient>(client), IClickUpFolderService
{
    public async Task<HttpClientResult<List<ClickUpFolder>>> GetAllBySpaceIdAsync(ClickUpSpaceId id)
    {
        return await Client.GetCachedResult<List<ClickUpFolder>>(CacheKeyFactory.CreateKey(nameof(ClickUpFolderService), nameof(GetAllBySpaceIdAsync), id), async ct =>
        {
            HttpResponseMessage response;
            GetClickUpFolders model;

            try
            {
                var request = Client.BuildRequest(HttpMethod.Get, Client.BaseUrl + "/space/" + id.Value + "/folder");

                response = await Client.SendRequestAsync(request);
                
                model = await Client.DeserializeJsonResponse<GetClickUpFolders>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<List<ClickUpFolder>>(ex);
            }

            // Reached only when no exception occurred, so model is assigned here.
            return Client.GetResult(response, model.Folders);
        });
    }
}
