// The host's part of an IxneLio application, over the ClickUp API stand-in (stubs/ClickUpApi):
// dotnet run --project examples/ClickUpExample [task name] [file to upload]
using ClickUpApi;
using IxneLio.ClickUp;
using IxneLio.ClickUp.Extensions;
using IxneLio.ClickUp.Helpers;
using IxneLio.ClickUp.Models.Entities;
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.ClickUp.Models.Requests;
using IxneLio.Core;
using IxneLio.Core.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

const string StandInToken = "pk_example";
var api = new ClickUpApiStandIn(StandInToken);
// Seeds the in-memory workspace. New tasks take the first status, "to do". A task whose status has
// the closed type is left out of task listings unless include_closed is set.
var spaceId = api.AddSpace("team1", "Product", ("to do", "open"), ("in progress", "custom"), ("complete", "closed"));
var folderId = api.AddFolder(spaceId, "Roadmap");
var listId = new ClickUpListId(api.AddList(folderId, "Sprint"));

var services = new ServiceCollection();
services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
    .AddInMemoryCollection(new Dictionary<string, string?> { ["ClickUpApiToken"] = StandInToken })
    .AddEnvironmentVariables()
    .Build());
new IxneLioBuilder(services).AddClickUp();
// Every HttpClient from the factory sends through this one handler instead of the network, so all
// clients work on the same in-memory workspace.
services.ConfigureHttpClientDefaults(http => http.ConfigurePrimaryHttpMessageHandler(() => api));
var client = services.BuildServiceProvider().GetRequiredService<IClickUpClient>();

var failed = false;
// Prints each result as JSON and returns it unchanged. Any result that is null or not successful
// sets failed, which decides the exit code at the end.
TResult Show<TResult>(string call, TResult result) where TResult : HttpClientResult?
{
    failed |= result?.IsSuccessful != true;
    Console.WriteLine($"{call}: {JsonConvert.SerializeObject(result)}");
    return result;
}

Show("spaces of team1", await client.Spaces.GetAllByTeamIdAsync(new ClickUpTeamId("team1")));
Show("space", await client.Spaces.GetAsync(new ClickUpSpaceId(spaceId)));
Show("folders of the space", await client.Folders.GetAllBySpaceIdAsync(new ClickUpSpaceId(spaceId)));
Show("lists of the folder", await client.Lists.GetAllByFolderIdAsync(new ClickUpFolderId(folderId)));
Show("list", await client.Lists.GetAsync(listId));

// The first argument names the task, or a default name is used. If creation fails, task is null.
var task = Show("create task", await client.Tasks.CreateAsync(listId, new CreateTask { Name = args.FirstOrDefault() ?? "Try the ClickUp module" }))?.Data;
Show("tasks of the list", await client.Tasks.GetAllAsync(listId));
// Every later call needs the task id, so without one the run stops here with exit code 1.
if (task?.Id is null)
    return 1;
Show("update task", await client.Tasks.UpdateAsync(task.Id, new UpdateTask { Status = "in progress" }));
Show("add comment", await client.Comments.CreateAsync(task.Id, new CreateComment { CommentText = "Started on it." }));

var path = args.ElementAtOrDefault(1);
// With no second argument, a small in-memory text file is uploaded instead. await using disposes
// the stream when the program ends.
await using Stream file = path is null ? new MemoryStream("Notes from the ClickUp example."u8.ToArray()) : File.OpenRead(path);
var upload = new CreateClickUpAttachment { Attachments = [new() { File = file, FileName = path is null ? "notes.txt" : Path.GetFileName(path) }] };
Show("upload attachment", await client.Attachments.AddAsync(task.Id, upload));

Show("task", await client.Tasks.GetAsync(task.Id));
foreach (var each in Show("comments of the task", await client.Comments.GetTaskCommentsAsync(task.Id)).Data ?? [])
    Console.WriteLine("comment as HTML: " + CommentToHtml.Html(each));

return failed ? 1 : 0;
