// Stand-in for the ClickUp API v2, which this machine cannot reach: an HttpMessageHandler that keeps one
// workspace in memory and answers, under /api/v2, the routes that IxneLio.ClickUp calls. Not the real service.
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace ClickUpApi;

public sealed class ClickUpApiStandIn(string token) : HttpMessageHandler
{
    private sealed record Item(string Parent, JObject Json);

    private sealed class ApiError(HttpStatusCode status, string err, string code) : Exception(err)
    {
        public HttpStatusCode Status => status;
        public string Code => code;
    }

    private static readonly string[] Priorities = ["urgent", "high", "normal", "low"];

    private readonly Dictionary<string, Item> _spaces = new(), _folders = new(), _lists = new(), _tasks = new(), _comments = new();
    private readonly JObject _user = new() { ["id"] = 1, ["username"] = "api owner", ["email"] = "owner@example.com", ["initials"] = "AO" };
    private int _lastId = 90000;

    /// <summary>Adds a space to a team; each status is a name and a type ("open", "custom" or "closed").</summary>
    public string AddSpace(string teamId, string name, params (string Name, string Type)[] statuses) => Add(_spaces, teamId, new JObject
    {
        ["name"] = name, ["private"] = false, ["multiple_assignees"] = true,
        ["statuses"] = new JArray(statuses.Select((s, i) => new JObject { ["status"] = s.Name, ["color"] = "#87909e", ["orderindex"] = i, ["type"] = s.Type }))
    });

    public string AddFolder(string spaceId, string name)
    {
        Get(_spaces, spaceId);
        return Add(_folders, spaceId, new JObject { ["name"] = name, ["hidden"] = false, ["access"] = true });
    }

    public string AddList(string folderId, string name)
    {
        var folder = Get(_folders, folderId);
        var space = Get(_spaces, folder.Parent).Json;
        return Add(_lists, folderId, new JObject
        {
            ["name"] = name, ["orderindex"] = _lists.Count, ["task_count"] = 0, ["archived"] = false, ["folder"] = folder.Json,
            ["space"] = new JObject { ["id"] = space["id"], ["name"] = space["name"], ["access"] = true }, ["statuses"] = space["statuses"]
        });
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        try
        {
            // Only the single token passed to the constructor is accepted. The real ClickUp
            // service accepts any valid personal or OAuth token.
            if (!request.Headers.TryGetValues("Authorization", out var auth) || auth.SingleOrDefault() != token)
                throw new ApiError(HttpStatusCode.Unauthorized, "Token invalid", "OAUTH_401");

            var uri = request.RequestUri!;
            var path = uri.AbsolutePath.Split("/api/v2/")[^1].Split('/');
            var query = HttpUtility.ParseQueryString(uri.Query);
            var body = request.Content is null or MultipartFormDataContent ? [] : JObject.Parse(await request.Content.ReadAsStringAsync(cancellationToken));

            JObject json = (request.Method.Method, path[0], path.Length > 2 ? path[2] : "") switch
            {
                ("GET", "team", "space") => new JObject { ["spaces"] = new JArray(Children(_spaces, path[1])) },
                ("GET", "space", "") => Get(_spaces, path[1]).Json,
                ("GET", "space", "folder") => new JObject { ["folders"] = new JArray(Children(_folders, Get(_spaces, path[1]).Json)) },
                ("GET", "folder", "list") => new JObject { ["lists"] = new JArray(Children(_lists, Get(_folders, path[1]).Json)) },
                ("GET", "list", "") => Get(_lists, path[1]).Json,
                ("GET", "list", "task") => new JObject { ["tasks"] = new JArray(Tasks(Get(_lists, path[1]).Json, query)) },
                ("POST", "list", "task") => CreateTask(Get(_lists, path[1]), body),
                ("GET", "task", "") => Get(_tasks, path[1]).Json,
                ("PUT", "task", "") => UpdateTask(path[1], body),
                ("GET", "task", "comment") => new JObject { ["comments"] = new JArray(Children(_comments, Get(_tasks, path[1]).Json).Reverse()) },
                ("POST", "task", "comment") => AddComment(Get(_tasks, path[1]).Json, body),
                ("POST", "task", "attachment") => AddAttachments(Get(_tasks, path[1]).Json, request.Content as MultipartFormDataContent, uri),
                _ => throw new ApiError(HttpStatusCode.NotFound, "Route not found", "APP_404")
            };
            return Respond(HttpStatusCode.OK, json);
        }
        catch (ApiError e)
        {
            return Respond(e.Status, new JObject { ["err"] = e.Message, ["ECODE"] = e.Code });
        }
    }

    private IEnumerable<JObject> Tasks(JObject list, System.Collections.Specialized.NameValueCollection query)
    {
        bool Flag(string name) => bool.TryParse(query[name], out var value) && value;
        var statuses = query.GetValues("statuses[]");
        int.TryParse(query["page"], out var page);

        return Children(_tasks, list)
            .Where(t => t.Value<bool>("archived") == Flag("archived"))
            .Where(t => Flag("include_closed") || t["status"]!.Value<string>("type") != "closed")
            .Where(t => statuses is null || statuses.Contains(t["status"]!.Value<string>("status"), StringComparer.OrdinalIgnoreCase))
            .Skip(page * 100).Take(100);
    }

    private JObject CreateTask(Item list, JObject body)
    {
        var now = Now();
        var task = new JObject
        {
            ["name"] = null, ["description"] = null, ["status"] = list.Json["statuses"]![0], ["date_created"] = now, ["date_updated"] = now,
            ["archived"] = false, ["creator"] = _user, ["assignees"] = new JArray(), ["priority"] = null, ["due_date"] = null,
            ["list"] = new JObject { ["id"] = list.Json["id"], ["name"] = list.Json["name"], ["access"] = true },
            ["folder"] = list.Json["folder"], ["space"] = new JObject { ["id"] = list.Json["space"]!["id"] }, ["attachments"] = new JArray()
        };
        Change(task, body, list.Json);
        var id = Add(_tasks, list.Json.Value<string>("id")!, task);
        task["url"] = "https://app.clickup.com/t/" + id;
        list.Json["task_count"] = Children(_tasks, list.Json).Count();
        return task;
    }

    private JObject UpdateTask(string id, JObject body)
    {
        var item = Get(_tasks, id);
        var task = (JObject)item.Json.DeepClone();
        Change(task, body, Get(_lists, item.Parent).Json);
        task["date_updated"] = Now();
        _tasks[id] = item with { Json = task };
        return task;
    }

    private void Change(JObject task, JObject body, JObject list)
    {
        foreach (var (key, value) in body)
        {
            if (!task.ContainsKey(key))
                continue;
            task[key] = key switch
            {
                "status" => list["statuses"]!.FirstOrDefault(s => string.Equals(s.Value<string>("status"), (string?)value, StringComparison.OrdinalIgnoreCase))
                    ?? throw Bad("Status does not exist"),
                "priority" => new JObject { ["id"] = value!.ToString(), ["priority"] = Priorities[(int)value - 1] },
                "due_date" => value!.ToString(),
                "assignees" => new JArray(value!.Select(user => (long)user == _user.Value<long>("id") ? _user : new JObject { ["id"] = user })),
                _ => value
            };
        }
        if (string.IsNullOrWhiteSpace(task.Value<string>("name")))
            throw Bad("Task name invalid");
    }

    private JObject AddComment(JObject task, JObject body)
    {
        var parts = body["comment"] as JArray ?? new JArray(new JObject { ["text"] = body["comment_text"], ["attributes"] = new JObject() });
        if (!parts.Any(p => !string.IsNullOrWhiteSpace(p.Value<string>("text")) || p.Value<string>("type") is not null))
            throw Bad("Comment text required");

        var comment = new JObject
        {
            ["comment"] = parts, ["comment_text"] = string.Concat(parts.Select(p => p.Value<string>("text"))),
            ["user"] = _user, ["reactions"] = new JArray(), ["date"] = Now(), ["reply_count"] = 0
        };
        var id = Add(_comments, task.Value<string>("id")!, comment);
        return new JObject { ["id"] = id, ["hist_id"] = Guid.NewGuid().ToString(), ["date"] = comment["date"] };
    }

    private JObject AddAttachments(JObject task, MultipartFormDataContent? form, Uri uri)
    {
        var files = form?.Where(part => part.Headers.ContentDisposition?.Name?.Trim('"') == "attachment").ToList();
        if (files is not { Count: > 0 })
            throw Bad("No file attached");

        JObject attachment = [];
        foreach (var file in files)
        {
            var id = NextId();
            var name = file.Headers.ContentDisposition!.FileName!.Trim('"');
            var url = $"{uri.Scheme}://{uri.Authority}/attachments/{id}/{Uri.EscapeDataString(name)}";
            attachment = new JObject
            {
                ["id"] = id, ["version"] = "0", ["date"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ["title"] = name,
                ["extension"] = Path.GetExtension(name).TrimStart('.'), ["url"] = url
            };
            if (file.Headers.ContentType?.MediaType?.StartsWith("image/") == true)
                foreach (var size in new[] { "small", "medium", "large" })
                    attachment["thumbnail_" + size] = url + "?size=" + size;
            ((JArray)task["attachments"]!).Add(attachment);
        }
        return attachment;
    }

    private string Add(Dictionary<string, Item> items, string parent, JObject json)
    {
        var id = NextId();
        json.AddFirst(new JProperty("id", id));
        items[id] = new Item(parent, json);
        return id;
    }

    /// <summary>
    /// Ids for spaces, folders, lists, tasks, comments and attachments all come from one counter
    /// that starts after 90000. Real ClickUp task ids are short alphanumeric strings, not numbers.
    /// </summary>
    private string NextId() => (++_lastId).ToString();

    private static Item Get(Dictionary<string, Item> items, string id) =>
        items.TryGetValue(id, out var item) ? item : throw new ApiError(HttpStatusCode.NotFound, "Not found: " + id, "ITEM_404");

    private static IEnumerable<JObject> Children(Dictionary<string, Item> items, JObject parent) => Children(items, parent.Value<string>("id")!);

    private static IEnumerable<JObject> Children(Dictionary<string, Item> items, string parentId) =>
        items.Values.Where(item => item.Parent == parentId).Select(item => item.Json);

    private static ApiError Bad(string err) => new(HttpStatusCode.BadRequest, err, "INPUT_400");

    private static string Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();

    private static HttpResponseMessage Respond(HttpStatusCode status, JObject json) =>
        new(status) { Content = new StringContent(json.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8, "application/json") };
}
