/*
 * Adds an attachment to the task with the given id and returns the created attachment wrapped in
 * an HttpClientResult.
 */
using IxneLio.ClickUp.Models.Entities.Attachments;
using IxneLio.ClickUp.Models.Entities.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Attachments;

public interface IClickUpAttachmentsService
{
    public Task<HttpClientResult<ClickUpAttachment>> AddAsync(ClickUpTaskId id, CreateClickUpAttachment attachment);
}
