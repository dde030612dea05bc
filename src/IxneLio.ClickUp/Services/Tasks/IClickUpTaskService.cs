/*
 * Gets one task, or all tasks of a list, each optionally shaped by GetTasksParameters, and creates
 * a task in a list or updates one by id. Results and their payloads are declared nullable, so
 * callers must check each level before use.
 */
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.ClickUp.Models.Entities.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.ClickUp.Models.Requests.Parameters;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Tasks;

public interface IClickUpTaskService
{
    public Task<HttpClientResult<ClickUpTask?>?> GetAsync(ClickUpTaskId id, GetTasksParameters? parameters = null);
    public Task<HttpClientResult<List<ClickUpTask?>?>?> GetAllAsync(ClickUpListId id, GetTasksParameters? parameters = null);
    public Task<HttpClientResult<ClickUpTask?>?> CreateAsync(ClickUpListId id, CreateTask task);
    public Task<HttpClientResult<ClickUpTask?>?> UpdateAsync(ClickUpTaskId id, UpdateTask task);
}
