/*
 * Lets callers add the ClickUp module to an IxneLioBuilder in one call.
 */
using IxneLio.Core;

namespace IxneLio.ClickUp.Extensions;

public static class IxneLioBuilderExtensions
{
    public static IxneLioBuilder AddClickUp(this IxneLioBuilder builder)
    {
        return builder.AddModule(new ClickUpModule());
    }
}
