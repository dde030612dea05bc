/*
 * Upload request carrying one or more files, each with its stream, file name and content type; the
 * type is binary unless set.
 */
namespace IxneLio.ClickUp.Models.Requests;

public class CreateClickUpAttachment
{
    public List<ClickUpAttachmentFile> Attachments { get; set; } = [];
}

public class ClickUpAttachmentFile
{
    public required Stream File { get; set; }
    public required string FileName { get; set; }
    public string ContentType { get; set; } = "application/octet-stream";
}
