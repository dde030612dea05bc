/*
 * Reads all comments of a task and creates a new one. Creation returns a result with no payload,
 * so the new comment is not handed back.
 */
using IxneLio.ClickUp.Models.Entities.Comments;
using IxneLio.ClickUp.Models.Entities.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Comments;

public interface IClickUpCommentsService
{
    public Task<HttpClientResult<List<ClickUpComment>>> GetTaskCommentsAsync(ClickUpTaskId taskId);
    public Task<HttpClientResult> CreateAsync(ClickUpTaskId id, CreateComment comment);
}
