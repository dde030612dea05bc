/*
 * Exposes the ClickUp services on top of IBaseClient, one property each for lists, tasks, spaces,
 * comments, folders and attachments. The properties are settable, so individual services can be
 * replaced after construction.
 */
using IxneLio.ClickUp.Services.Attachments;
using IxneLio.ClickUp.Services.Comments;
using IxneLio.ClickUp.Services.Folders;
using IxneLio.ClickUp.Services.Lists;
using IxneLio.ClickUp.Services.Spaces;
using IxneLio.ClickUp.Services.Tasks;
using IxneLio.Core.Client;

namespace IxneLio.ClickUp;

public interface IClickUpClient : IBaseClient
{
    IClickUpListService Lists { get; set; }
    IClickUpTaskService Tasks { get; set; }
    IClickUpSpaceService Spaces { get; set; }
    IClickUpCommentsService Comments { get; set; }
    IClickUpFolderService Folders { get; set; }
    IClickUpAttachmentsService Attachments { get; set; }
}
