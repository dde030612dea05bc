/*
 * Uploads one or more files to a task by sending a POST to the task's attachment URL through the
 * client's SendAttachments, then reads the reply as a ClickUpAttachment. An exception on any step
 * is turned into a result that carries only its message. A successful upload also drops this
 * client's cached task reads for the task, so a later read shows the new attachment.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using IxneLio.ClickUp.Models.Entities.Attachments;
using IxneLio.ClickUp.Models.Entities.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.ClickUp.Services.Tasks;
using IxneLio.Core.Client;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Attachments;

internal class ClickUpAttachmentsService(ClickUpClient client) : BaseService<ClickUpClient>(client), IClickUpAttachmentsService
{
    public async Task<HttpClientResult<ClickUpAttachment>> AddAsync(ClickUpTaskId id, CreateClickUpAttachment attachment)
    {
        HttpResponseMessage response;
        ClickUpAttachment model;

        try
        {
            var request = Client.BuildRequest(HttpMethod.Post, Client.BaseUrl + "/task/" + id.Value + "/attachment");

            response = await Client.SendAttachments(request, attachment);

            model = await Client.DeserializeJsonResponse<ClickUpAttachment>(response);
        }
        catch (Exception ex)
        {
            return Client.GetResult<ClickUpAttachment>(ex);
        }

        var result = Client.GetResult(response, model);

        if (result.IsSuccessful)
        {
            // Entries are matched by substring, so the key must name the task service, its
            // GetAsync and this task's id; only this client's own cache is emptied.
            Client.Cache.EmptyByPredicate(key => key.Contains(nameof(ClickUpTaskService)) && key.Contains(nameof(ClickUpTaskService.GetAsync)) && key.Contains(id.Value));
        }

        return result;
    }
}
