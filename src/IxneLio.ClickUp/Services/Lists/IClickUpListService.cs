/*
 * Fetches one list by id, or every list inside a folder, each wrapped in an HttpClientResult.
 */
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Lists;

public interface IClickUpListService
{
    public Task<HttpClientResult<ClickUpList>> GetAsync(ClickUpListId id);
    public Task<HttpClientResult<List<ClickUpList>>> GetAllByFolderIdAsync(ClickUpFolderId id);
}
