/*
 * Reads ClickUp lists, either all lists of a folder or a single list by id, each through the
 * client's cache. Keys combine the service name, the method name and the id. Each lambda sends a
 * GET, deserializes the body and converts exceptions into failed results. Nothing in this file
 * evicts entries.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.ClickUp.Models.Responses;
using IxneLio.Core.Caching;
using IxneLio.Core.Client;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Lists;

internal class ClickUpListService(ClickUpClient client) : BaseService<ClickUpClient>(client), IClickUpListService
{
    public async Task<HttpClientResult<List<ClickUpList>>> GetAllByFolderIdAsync(ClickUpFolderId id)
    {
        return await Client.GetCachedResult<List<ClickUpList>>(CacheKeyFactory.CreateKey(nameof(ClickUpListService), nameof(GetAllByFolderIdAsync), id), async ct =>
        {
            HttpResponseMessage response;
            GetClickUpLists model;

            try
            {
                var request = Client.BuildRequest(HttpMethod.Get, Client.BaseUrl + "/folder/" + id.Value + "/list");

                response = await Client.SendRequestAsync(request);
                
                // The folder endpoint returns a wrapper, so only its Lists property is handed to
                // the result.
                model = await Client.DeserializeJsonResponse<GetClickUpLists>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<List<ClickUpList>>(ex);
            }

            return Client.GetResult(response, model.Lists);
        });
    }

    public async Task<HttpClientResult<ClickUpList>> GetAsync(ClickUpListId id)
    {
        // Kept apart from GetAllByFolderIdAsync entries because the method name is part of the
        // key.
        return await Client.GetCachedResult<ClickUpList>(CacheKeyFactory.CreateKey(nameof(ClickUpListService), nameof(GetAsync), id), async ct =>
        {
            HttpResponseMessage response;
            ClickUpList model;

            try
            {
                var request = Client.BuildRequest(HttpMethod.Get, Client.BaseUrl + "/list/" + id.Value);

                response = await Client.SendRequestAsync(request);
                
                // The single-list endpoint is deserialized straight into ClickUpList, with no
                // wrapper.
                model = await Client.DeserializeJsonResponse<ClickUpList>(response);
            }
            catch (Exception ex)
            {
                return Client.GetResult<ClickUpList>(ex);
            }

            return Client.GetResult(response, model);
        });
    }
}
