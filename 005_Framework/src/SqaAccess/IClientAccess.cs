/*
 * Bundles a USC, the client that uses it and a connection condition.
 */
namespace Framework.SqaAccess
{
    public interface IClientAccess
    {
        USC Usc { get; }
        IClient Client { get; }
        ILogicCondition Connected { get; }
    }
}
