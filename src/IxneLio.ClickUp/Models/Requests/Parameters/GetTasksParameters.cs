/*
 * Builds the query string for listing tasks. Each option that is set becomes one pair, and each
 * status becomes its own escaped statuses[] entry.
 */
namespace IxneLio.ClickUp.Models.Requests.Parameters;

public class GetTasksParameters
{
    public int? Page { get; set; }
    public bool? Archived { get; set; }
    public bool? IncludeClosed { get; set; }
    public List<string>? Statuses { get; set; }

    public string Query()
    {
        var query = new List<string>();

        if (Page.HasValue)
            query.Add("page=" + Page.Value);
        // bool.ToString gives "True", so the value is lowercased to match what the API expects.
        if (Archived.HasValue)
            query.Add("archived=" + Archived.Value.ToString().ToLowerInvariant());
        if (IncludeClosed.HasValue)
            query.Add("include_closed=" + IncludeClosed.Value.ToString().ToLowerInvariant());
        foreach (var status in Statuses ?? [])
            query.Add("statuses[]=" + Uri.EscapeDataString(status));

        // Page 2 with status "to do" gives "?page=2&statuses[]=to%20do". With nothing set the
        // result is an empty string, with no "?".
        return query.Count == 0 ? string.Empty : "?" + string.Join("&", query);
    }
}
