/*
 * Unit tests of the helpers that need no HTTP: CommentToHtml on a comment deserialized from
 * ClickUp JSON, the query string GetTasksParameters builds, and the markdown an attachment's Link
 * gives.
 */
using IxneLio.ClickUp.Helpers;
using IxneLio.ClickUp.Models.Entities.Attachments;
using IxneLio.ClickUp.Models.Entities.Comments;
using IxneLio.ClickUp.Models.Requests.Parameters;
using Newtonsoft.Json;
using Xunit;

namespace IxneLio.ClickUp.Tests;

public class HelperTests
{
    [Fact]
    public void CommentToHtml_renders_paragraphs_bold_mentions_and_attachments()
    {
        // comment_text is "unused" because the rendered HTML is built from the comment parts; only
        // with an empty part list does CommentText get rendered.
        var comment = JsonConvert.DeserializeObject<ClickUpComment>("""
            {"comment_text": "unused", "comment": [
              {"text": "Hello <you> "}, {"text": "world", "attributes": {"bold": true}}, {"text": "\n"},
              {"text": "next line"}, {"text": "\n"}, {"text": "\n"},
              {"type": "tag", "user": {"id": 42, "username": "ann"}},
              {"type": "attachment", "attachment": {"extension": "png", "thumbnail_medium": "t.png", "name": "pic"}},
              {"type": "attachment", "attachment": {"extension": "pdf", "url": "u.pdf", "title": "Doc"}},
              {"text": "end"}]}
            """)!;

        // A single "\n" joins "world" and "next line" with no break, while "\n\n" closes the
        // paragraph. The mention and the attachments sit outside paragraphs; png becomes an img
        // from thumbnail_medium with name as alt, pdf a link to url with title. Text is
        // HTML-encoded.
        Assert.Equal("<p>Hello &lt;you&gt; <strong style='font-weight:900; font-size:14px; color: var(--bs-body-color);'>world</strong>next line</p>"
            + "<span class='mention' data-user-id='42'>@ann</span><img src='t.png' alt='pic' /><a href='u.pdf'>Doc</a><p>end</p>",
            CommentToHtml.Html(comment));
        Assert.Equal("x &amp; y", CommentToHtml.Html(new ClickUpComment { CommentText = "x & y", Comment = [] }));
    }

    [Fact]
    public void GetTasksParameters_query_holds_only_what_is_set()
    {
        // With nothing set the query is empty, with no "?".
        Assert.Equal("", new GetTasksParameters().Query());
        // Archived=false still appears because it was set; spaces become %20, and each status
        // repeats as statuses[].
        Assert.Equal("?page=2&archived=false&include_closed=true&statuses[]=to%20do&statuses[]=done",
            new GetTasksParameters { Page = 2, Archived = false, IncludeClosed = true, Statuses = ["to do", "done"] }.Query());
    }

    [Fact]
    public void Attachment_link_shows_an_image_inline_and_links_another_file()
    {
        // ".png" with a leading dot counts as an image, as "png" does, and the image uses
        // ThumbnailMedium with empty alt text.
        Assert.Equal("\n\n![](thumb)", new ClickUpAttachment { Extension = ".png", ThumbnailMedium = "thumb" }.Link());
        Assert.Equal("\n\n[Doc](u.pdf)", new ClickUpAttachment { Extension = "pdf", Title = "Doc", Url = "u.pdf" }.Link());
    }
}
