/*
 * Fetches one space by id, or all spaces of a team, where the result, list and items are nullable.
 */
using IxneLio.ClickUp.Models.Entities;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.Core.Http;

namespace IxneLio.ClickUp.Services.Spaces;

public interface IClickUpSpaceService
{
    public Task<HttpClientResult<ClickUpSpace>> GetAsync(ClickUpSpaceId id);
    public Task<HttpClientResult<List<ClickUpSpace?>?>?> GetAllByTeamIdAsync(ClickUpTeamId id);
}
