/*
 * Holds an attachment as ClickUp's JSON returns it, mapped field by field through Newtonsoft
 * attributes. It can render itself as a Markdown snippet that shows image files inline and other
 * files as links.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Users;

namespace IxneLio.ClickUp.Models.Entities.Attachments;

public class ClickUpAttachment
{
    /// <summary>
    /// Lower-case extensions with a leading dot that count as images, read both here and by
    /// CommentToHtml. It is a mutable static list shared by all callers.
    /// </summary>
    public static List<string> ImageFileExtensions = [".jpg",".jpeg",".png",".gif",".bmp",".tiff",".tif",".webp",".svg",".ico",".heic",".avif" ];

    [JsonProperty("id")]
    public string Id { get; set; }
    
    [JsonProperty("version")]
    public string Version { get; set; }
    
    [JsonProperty("date")]
    public long Date { get; set; }
    
    [JsonProperty("name")]
    public string Name { get; set; }
    
    [JsonProperty("title")]
    public string Title { get; set; }
    
    [JsonProperty("extension")]
    public string Extension { get; set; }
    
    [JsonProperty("source")]
    public int Source { get; set; }
    
    [JsonProperty("thumbnail_small")]
    public string ThumbnailSmall { get; set; }
    
    [JsonProperty("thumbnail_medium")]
    public string ThumbnailMedium { get; set; }
    
    [JsonProperty("thumbnail_large")]
    public string ThumbnailLarge { get; set; }
    
    [JsonProperty("url")]
    public string Url { get; set; }
    
    [JsonProperty("url_w_query")]
    public string UrlWQuery { get; set; }
    
    [JsonProperty("url_w_host")]
    public string UrlWHost { get; set; }
    
    [JsonProperty("user")]
    public ClickUpUser User { get; set; }

    /// <summary>
    /// Returns Markdown after two newlines, so it can be appended as its own paragraph. Extension
    /// "png" gives an image pointing at ThumbnailMedium; "pdf" gives a link titled Title to Url.
    /// Extension must not be null.
    /// </summary>
    public string Link()
    {
        if (ImageFileExtensions.Contains("."+Extension.TrimStart('.')))
        {
            return $"\n\n![]({ThumbnailMedium})";
        }
        return $"\n\n[{Title}]({Url})";
    }
}
