/*
 * Exposes a single read-only USC for callers that need one.
 */
namespace Framework.SqaAccess
{
    public interface IUSCProvider
    {
        USC Value { get; }
    }
}
