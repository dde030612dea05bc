/*
 * Renders a ClickUp comment as an HTML fragment by walking its parts in order. Runs of text are
 * wrapped in paragraphs, and images, attachment links and user mentions are emitted between them,
 * with every value taken from the comment HTML-encoded. A nullable flag tracks whether a paragraph
 * is open, and a counter tracks consecutive newline parts. When the comment has no parts, or its
 * parts produce no output, the encoded plain CommentText is returned instead.
 */
using System.Net;
using System.Text;
using IxneLio.ClickUp.Models.Entities.Attachments;
using IxneLio.ClickUp.Models.Entities.Comments;

namespace IxneLio.ClickUp.Helpers;

public static class CommentToHtml
{
    /// <summary>
    /// mentionClass becomes the CSS class of each mention span and is encoded like the rest.
    /// </summary>
    public static string Html(ClickUpComment comment, string mentionClass = "mention")
    {
        if (comment.Comment == null || comment.Comment.Count == 0)
        {
            return WebUtility.HtmlEncode(comment.CommentText);
        }

        // Null means no paragraph has been opened yet; every check reads it as false.
        bool? isInP = null;
        var sb = new StringBuilder();
        var sequentialNewlines = 0;

        foreach (var part in comment.Comment)
        {
            // An image closes any open paragraph first, so the img tag sits outside p, and the
            // newline counter restarts.
            if (part.Type is not null && part.Type == "image" && part.Image is not null)
            {
                if (isInP ?? false)
                {
                    sb.Append("</p>");
                    isInP = false;
                }

                sb.AppendFormat("<img src='{0}' alt='{1}' />", WebUtility.HtmlEncode(part.Image.ThumbnailMedium), WebUtility.HtmlEncode(part.Image.Name));
                sequentialNewlines = 0;
            }
            
            // This check starts a new if chain, so a part handled as an image above is still
            // tested against the branches below.
            if (part.Type is not null && part.Type == "attachment" && part.Attachment is not null)
            {
                if(isInP ?? false)
                {
                    sb.Append("</p>");
                    isInP = false;
                }

                // The extension is compared with or without a leading dot: "png" and ".png" both
                // become ".png". List.Contains is case-sensitive, so ".PNG" renders as a link.
                if (ClickUpAttachment.ImageFileExtensions.Contains("."+part.Attachment.Extension.TrimStart('.')))
                {
                    sb.AppendFormat("<img src='{0}' alt='{1}' />", WebUtility.HtmlEncode(part.Attachment.ThumbnailMedium), WebUtility.HtmlEncode(part.Attachment.Name)); 
                }
                else
                {
                    sb.AppendFormat("<a href='{0}'>{1}</a>", WebUtility.HtmlEncode(part.Attachment.Url), WebUtility.HtmlEncode(part.Attachment.Title));
                }
                sequentialNewlines = 0;
            }
            else if (part.Type is not null && part.Type == "tag" && part.User is not null)
            {
                // A "tag" part becomes a mention span that carries the user's id as a data
                // attribute and shows "@" plus the username.
                sb.AppendFormat("<span class='{0}' data-user-id='{1}'>@{2}</span>", WebUtility.HtmlEncode(mentionClass), WebUtility.HtmlEncode(Convert.ToString(part.User.Id)), WebUtility.HtmlEncode(part.User.Username));
                sequentialNewlines = 0;
            }
            else if (part.Text == "\n")
            {
                // A single "\n" keeps the paragraph open, so the next text continues in it. With
                // "\n","\n" the paragraph closes, and the reset lets a third newline start
                // counting again.
                sequentialNewlines++;
                if (sequentialNewlines >= 2)  // Close p only at two or more newlines
                {
                    if (isInP ?? false)
                    {
                        sb.Append("</p>");
                        isInP = false;
                    }
                    sequentialNewlines = 0;
                }
            }
            else if (!string.IsNullOrWhiteSpace(part.Text))
            {
                // Text opens a paragraph only if none is open, so adjacent text parts share one p.
                if (!(isInP ?? false))
                {
                    sb.Append("<p>");
                    isInP = true;
                }
                
                // Bold null or false leaves the text unwrapped; only true adds the strong tag.
                if(part.Attributes.Bold.HasValue)
                    if(part.Attributes.Bold.Value) 
                        sb.Append("<strong style='font-weight:900; font-size:14px; color: var(--bs-body-color);'>");

                sb.Append(WebUtility.HtmlEncode(part.Text));
                
                if(part.Attributes.Bold.HasValue)
                    if(part.Attributes.Bold.Value) 
                        sb.Append("</strong>");
                sequentialNewlines = 0;
            }
        }
        // Closes a paragraph still open after the last part.
        if (isInP??false) 
            sb.Append("</p>");
        string result = sb.ToString();
                // Falls back when nothing was appended, e.g. when every part is a newline or
                // whitespace-only text.
                return !string.IsNullOrEmpty(result) ? result : WebUtility.HtmlEncode(comment.CommentText);
    }
}
