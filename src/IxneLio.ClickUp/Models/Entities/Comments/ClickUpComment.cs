/*
 * Models a ClickUp comment as Newtonsoft deserialises it. The body arrives both as plain text and
 * as an ordered list of typed parts with formatting attributes, and CommentToHtml walks those
 * parts to build HTML. CommentImage can also be built from an uploaded attachment.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Attachments;
using IxneLio.ClickUp.Models.Entities.Users;

namespace IxneLio.ClickUp.Models.Entities.Comments;

public class ClickUpComment
{
    [JsonProperty("id")]
    public string? Id { get; set; }
    
    [JsonProperty("comment")]
    public List<CommentPart>? Comment { get; set; }
    
    [JsonProperty("comment_text")]
    public string? CommentText { get; set; }

    [JsonProperty("user")]
    public ClickUpUser? User { get; set; }
    
    [JsonProperty("assignee")]
    public object? Assignee { get; set; }
    
    [JsonProperty("group_assignee")]
    public object? GroupAssignee { get; set; }
    
    [JsonProperty("reactions")]
    public List<object>? Reactions { get; set; }
    
    /// <summary>
    /// The date is kept as the string received, with no parsing.
    /// </summary>
    [JsonProperty("date")]
    public string? Date { get; set; }
    
    [JsonProperty("reply_count")]
    public int ReplyCount { get; set; }
}

/// <summary>
/// One segment of a comment body. CommentToHtml reads User for type "tag", Image for "image" and
/// Attachment for "attachment", and otherwise uses Text, where a lone "\n" counts as a line break.
/// </summary>
public class CommentPart
{
    [JsonProperty("type")]
    public string? Type { get; set; }
    
    [JsonProperty("user")]
    public ClickUpUser? User { get; set; }

    [JsonProperty("text")]
    public string? Text { get; set; }

    [JsonProperty("image")]
    public CommentImage? Image { get; set; }
    
    [JsonProperty("attachment")]
    public ClickUpAttachment? Attachment { get; set; }
    
    [JsonProperty("attributes")]
    public Attributes Attributes { get; set; } = new();
}

public class CommentImage
{
    [JsonProperty("id")]
    public string Id { get; set; }
    
    [JsonProperty("name")]
    public string Name { get; set; }
    
    [JsonProperty("title")]
    public string Title { get; set; }
    
    [JsonProperty("type")]
    public string Type { get; set; }
    
    [JsonProperty("extension")]
    public string Extension { get; set; }
    
    [JsonProperty("thumbnail_large")]
    public string ThumbnailLarge { get; set; }
    
    [JsonProperty("thumbnail_medium")]
    public string ThumbnailMedium { get; set; }
    
    [JsonProperty("thumbnail_small")]
    public string ThumbnailSmall { get; set; }
    
    [JsonProperty("url")]
    public string Url { get; set; }
    
    [JsonProperty("uploaded")]
    public bool Uploaded { get; set; }
    
    /// <summary>
    /// Copies an attachment's id, names, extension, thumbnails and URL into an image part and sets
    /// Type to "image". Uploaded is left at false.
    /// </summary>
    public static CommentImage CreateFromAttachement(ClickUpAttachment attachment)
    {
        return new CommentImage
        {
            Id = attachment.Id,
            Name = attachment.Name,
            Title = attachment.Title,
            Type = "image",
            Extension = attachment.Extension,
            ThumbnailLarge = attachment.ThumbnailLarge,
            ThumbnailMedium = attachment.ThumbnailMedium,
            ThumbnailSmall = attachment.ThumbnailSmall,
            Url = attachment.Url
        };
    }
}


/// <summary>
/// Formatting flags of a comment part; only a Bold of true changes the HTML CommentToHtml produces.
/// </summary>
public class Attributes
{
    [JsonProperty("block-id")]
    public string BlockId { get; set; }
    
    [JsonProperty("bold")]
    public bool? Bold { get; set; }
}
