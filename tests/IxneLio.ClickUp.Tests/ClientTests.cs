using System.Net;
using System.Text;
using ClickUpApi;
using IxneLio.ClickUp.Extensions;
using IxneLio.ClickUp.Helpers;
using IxneLio.ClickUp.Models.Entities;
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.ClickUp.Models.Entities.Tasks;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.ClickUp.Models.Requests.Parameters;
using IxneLio.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace IxneLio.ClickUp.Tests;

// Every client runs the module as a host does: configuration, IxneLioBuilder.AddClickUp(), the resolved IClickUpClient,
// with the ClickUp API stand-in under its typed HttpClient.
public class ClientTests
{
    private const string Token = "pk_test";
    private readonly ClickUpApiStandIn _api = new(Token);
    private readonly string _spaceId, _folderId;
    private readonly ClickUpListId _listId;

    public ClientTests()
    {
        // Statuses are given as (name, type) pairs, three in all; "complete" is third, which the
        // list test reads at index 2.
        _spaceId = _api.AddSpace("team1", "Product", ("to do", "open"), ("in progress", "custom"), ("complete", "closed"));
        _folderId = _api.AddFolder(_spaceId, "Roadmap");
        _listId = new ClickUpListId(_api.AddList(_folderId, "Sprint"));
    }

    /// <summary>
    /// Each call builds its own ServiceCollection and provider, so each client gets its own
    /// singleton cache. The duration is a TimeSpan string: "00:05:00" is five minutes, and
    /// "00:00:00" turns caching off.
    /// </summary>
    private IClickUpClient Client(string token = Token, string cacheDuration = "00:05:00")
    {
        var services = new ServiceCollection();
        services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ClickUpApiToken"] = token,
            ["Clickup:CachingOptions:Duration"] = cacheDuration
        }).Build());
        new IxneLioBuilder(services).AddClickUp();
        services.ConfigureHttpClientDefaults(http => http.ConfigurePrimaryHttpMessageHandler(() => _api));
        return services.BuildServiceProvider().GetRequiredService<IClickUpClient>();
    }

    /// <summary>
    /// Uses null-forgiving access, so a refused create fails here with a NullReferenceException
    /// rather than an assertion.
    /// </summary>
    private static async Task<ClickUpTask> Created(IClickUpClient client, ClickUpListId listId, string name) =>
        (await client.Tasks.CreateAsync(listId, new CreateTask { Name = name }))!.Data!;

    /// <summary>
    /// Each file holds the UTF-8 bytes of its own name; ".png" names get image/png, and all others
    /// get text/plain. With no names the list is empty.
    /// </summary>
    private static CreateClickUpAttachment Files(params string[] names) => new()
    {
        Attachments = names.Select(name => new ClickUpAttachmentFile
        {
            File = new MemoryStream(Encoding.UTF8.GetBytes(name)), FileName = name, ContentType = name.EndsWith(".png") ? "image/png" : "text/plain"
        }).ToList()
    };

    [Fact]
    public async Task The_configured_token_is_sent_and_a_wrong_one_fails_with_401()
    {
        // The same space succeeds with the configured token, so the failure below comes from the
        // token alone.
        Assert.True((await Client().Spaces.GetAsync(new ClickUpSpaceId(_spaceId))).IsSuccessful);

        var refused = await Client("pk_wrong").Spaces.GetAsync(new ClickUpSpaceId(_spaceId));

        Assert.False(refused.IsSuccessful);
        Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        Assert.Contains("Token invalid", refused.ErrorMessage);
    }

    [Fact]
    public async Task Spaces_folders_and_lists_are_read()
    {
        var client = Client();

        // Assert.Single checks that there is exactly one item and returns it.
        var space = Assert.Single((await client.Spaces.GetAllByTeamIdAsync(new ClickUpTeamId("team1")))!.Data!)!;
        Assert.Equal(("Product", 3), (space.Name, space.Statuses!.Count));
        Assert.Equal("Product", (await client.Spaces.GetAsync(space.Id!)).Data!.Name);
        var folder = Assert.Single((await client.Folders.GetAllBySpaceIdAsync(space.Id!))!.Data!);
        Assert.Equal("Roadmap", folder.Name);
        var list = Assert.Single((await client.Lists.GetAllByFolderIdAsync(folder.Id!)).Data!);
        Assert.Equal("Sprint", list.Name);

        list = (await client.Lists.GetAsync(list.Id!)).Data!;
        // The list read by id carries its folder and space back as typed ids whose Value equals
        // the seeded strings.
        Assert.Equal((_folderId, _spaceId, "complete"), (list.Folder!.Id!.Value, list.Space!.Id!.Value, list.Statuses![2].Status));

        // An unknown space gives an unsuccessful 404 result instead of an exception.
        var missing = await client.Folders.GetAllBySpaceIdAsync(new ClickUpSpaceId("404"));
        Assert.Equal((false, HttpStatusCode.NotFound), (missing!.IsSuccessful, missing.StatusCode));
    }

    [Fact]
    public async Task Tasks_are_created_and_listed_by_parameters()
    {
        var client = Client();
        var created = (await client.Tasks.CreateAsync(_listId, new CreateTask { Name = "Write docs", Description = "README", Priority = 2 }))!.Data!;
        var done = (await client.Tasks.CreateAsync(_listId, new CreateTask { Name = "Ship", Status = "complete" }))!.Data!;
        var old = await Created(client, _listId, "Old");
        // "Old" is archived through an update, so only the Archived listing shows it.
        await client.Tasks.UpdateAsync(old.Id!, new UpdateTask { Archived = true });

        Assert.Equal(("to do", "high", _listId.Value, "api owner"), (created.Status!.Status, created.Priority!.Priority, created.List!.Id!.Value, created.Creator!.Username));
        var refused = await client.Tasks.CreateAsync(_listId, new CreateTask { Name = "" });
        Assert.Equal((false, HttpStatusCode.BadRequest), (refused!.IsSuccessful, refused.StatusCode));

        async Task<string[]> Names(GetTasksParameters? parameters = null) =>
            (await client.Tasks.GetAllAsync(_listId, parameters))!.Data!.Select(task => task!.Name!).ToArray();
        // The default listing holds only "Write docs": "Ship" has the closed-type status
        // "complete" and "Old" is archived.
        Assert.Equal(["Write docs"], await Names());
        Assert.Equal(["Write docs", "Ship"], await Names(new GetTasksParameters { IncludeClosed = true }));
        Assert.Equal(["Old"], await Names(new GetTasksParameters { Archived = true }));
        Assert.Equal(["Ship"], await Names(new GetTasksParameters { IncludeClosed = true, Statuses = ["complete"] }));
        // With only these tasks, page 1 holds nothing.
        Assert.Empty(await Names(new GetTasksParameters { Page = 1 }));
        Assert.Equal("Ship", (await client.Tasks.GetAsync(done.Id!))!.Data!.Name);
    }

    [Fact]
    public async Task A_task_is_updated()
    {
        var client = Client();
        var task = await Created(client, _listId, "Draft");

        var updated = (await client.Tasks.UpdateAsync(task.Id!, new UpdateTask { Name = "Final", Status = "in progress" }))!;
        // An unknown status name is refused with 400, and the name from the first update stays, as
        // the read below shows.
        var unknownStatus = (await client.Tasks.UpdateAsync(task.Id!, new UpdateTask { Status = "nowhere" }))!;

        Assert.Equal(("Final", "in progress"), (updated.Data!.Name, updated.Data.Status!.Status));
        Assert.Equal(HttpStatusCode.BadRequest, unknownStatus.StatusCode);
        Assert.Equal("Final", (await client.Tasks.GetAsync(task.Id!))!.Data!.Name);
    }

    [Fact]
    public async Task Comments_are_added_and_read_newest_first()
    {
        var client = Client();
        var task = await Created(client, _listId, "Discuss");

        Assert.True((await client.Comments.CreateAsync(task.Id!, new CreateComment { CommentText = "First" })).IsSuccessful);
        // A comment may be given as plain CommentText or as a list of text parts; both are
        // accepted, while whitespace-only text is refused.
        Assert.True((await client.Comments.CreateAsync(task.Id!, new CreateComment { Comment = [new() { Text = "Second" }] })).IsSuccessful);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.Comments.CreateAsync(task.Id!, new CreateComment { CommentText = " " })).StatusCode);

        var comments = (await client.Comments.GetTaskCommentsAsync(task.Id!)).Data!;
        // Comments come back newest first, so comments[1] is "First", and Html wraps its plain
        // text in a paragraph.
        Assert.Equal(["Second", "First"], comments.Select(comment => comment.CommentText));
        Assert.Equal(("api owner", "<p>First</p>"), (comments[1].User!.Username, CommentToHtml.Html(comments[1])));
    }

    [Fact]
    public async Task Attachments_are_uploaded_and_shown_on_the_task()
    {
        var client = Client();
        var task = await Created(client, _listId, "Design");

        // Both files go in one call; the returned Data describes "mock.png", with its extension
        // given without a dot.
        var uploaded = await client.Attachments.AddAsync(task.Id!, Files("notes.txt", "mock.png"));
        // An upload with no files gets 400.
        var empty = await client.Attachments.AddAsync(task.Id!, Files());

        Assert.Equal(("mock.png", "png"), (uploaded.Data!.Title, uploaded.Data.Extension));
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
        var attachments = (await client.Tasks.GetAsync(task.Id!))!.Data!.Attachments!;
        Assert.Equal(["notes.txt", "mock.png"], attachments.Select(attachment => attachment.Title));
        // A plain file renders as a markdown link and an image as inline image markdown, each
        // after two newlines.
        Assert.StartsWith("\n\n[notes.txt](", attachments[0].Link());
        Assert.StartsWith("\n\n![](", attachments[1].Link());
    }

    [Fact]
    public async Task A_get_is_served_from_the_cache_until_a_write_through_the_client_empties_it()
    {
        var first = Client();
        var second = Client();
        var uncached = Client(cacheDuration: "00:00:00");
        var task = await Created(first, _listId, "A");

        async Task<int> TaskCount() => (await first.Tasks.GetAllAsync(_listId))!.Data!.Count;
        async Task<string?> TaskName() => (await first.Tasks.GetAsync(task.Id!))!.Data!.Name;
        async Task<int> CommentCount() => (await first.Comments.GetTaskCommentsAsync(task.Id!)).Data!.Count;
        async Task<int> AttachmentCount() => (await first.Tasks.GetAsync(task.Id!))!.Data!.Attachments!.Count;

        Assert.Equal(1, await TaskCount());
        await Created(second, _listId, "B");
        // Still 1: first's listing is cached, and a create through second cannot empty first's
        // cache, while the uncached client sees both tasks.
        Assert.Equal(1, await TaskCount());
        Assert.Equal(2, (await uncached.Tasks.GetAllAsync(_listId))!.Data!.Count);
        await Created(first, _listId, "C");
        // A create through first empties first's cached listing, so it re-reads all three tasks.
        Assert.Equal(3, await TaskCount());

        Assert.Equal("A", await TaskName());
        await second.Tasks.UpdateAsync(task.Id!, new UpdateTask { Name = "A2" });
        Assert.Equal("A", await TaskName());
        await first.Tasks.UpdateAsync(task.Id!, new UpdateTask { Description = "changed" });
        // Any update through first, even of another field, drops its cached GetAsync, which shows
        // the rename done through second.
        Assert.Equal("A2", await TaskName());

        Assert.Equal(0, await CommentCount());
        await second.Comments.CreateAsync(task.Id!, new CreateComment { CommentText = "from second" });
        Assert.Equal(0, await CommentCount());
        await first.Comments.CreateAsync(task.Id!, new CreateComment { CommentText = "from first" });
        Assert.Equal(2, await CommentCount());

        Assert.Equal(0, await AttachmentCount());
        await second.Attachments.AddAsync(task.Id!, Files("a.txt"));
        Assert.Equal(0, await AttachmentCount());
        await first.Attachments.AddAsync(task.Id!, Files("b.txt"));
        // AttachmentCount reads through Tasks.GetAsync, whose cached entry for this task the
        // attachments service empties after first's upload.
        Assert.Equal(2, await AttachmentCount());
    }
}
