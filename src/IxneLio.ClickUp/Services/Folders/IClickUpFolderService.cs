/*
 * Fetches the folders of a space; both the result and its list are declared nullable.
 */
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Folders;

public interface IClickUpFolderService
{
    public Task<HttpClientResult<List<ClickUpFolder>?>?> GetAllBySpaceIdAsync(ClickUpSpaceId id);
}
