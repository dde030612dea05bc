// Stand-in for IxneLio.Core (not served by any registry): the cache the clients keep their results in.
using System.Collections.Concurrent;

namespace IxneLio.Core.Caching;

public interface ICachingService
{
    bool TryGet<T>(string key, out T? value);
    void Set<T>(string key, T value, TimeSpan expiry);
    void EmptyByPredicate(Func<string, bool> predicate);
}

public class InMemoryCachingService : ICachingService
{
    private readonly ConcurrentDictionary<string, (object? Value, DateTimeOffset Expires)> _entries = new();

    public bool TryGet<T>(string key, out T? value)
    {
        var found = _entries.TryGetValue(key, out var entry) && entry.Expires > DateTimeOffset.UtcNow;
        value = found ? (T?)entry.Value : default;
        return found;
    }

    public void Set<T>(string key, T value, TimeSpan expiry) => _entries[key] = (value, DateTimeOffset.UtcNow + expiry);

    public void EmptyByPredicate(Func<string, bool> predicate)
    {
        foreach (var key in _entries.Keys.Where(predicate))
            _entries.TryRemove(key, out _);
    }
}

public static class CacheKeyFactory
{
    // A typed id shows as its Value (TypedIdValueBase.ToString), so callers can empty entries by id.
    public static string CreateKey(params object?[] parts) => string.Join("|", parts);
}
