/*
 * Unit of work identified by a string Key and run through Execute.
 */
namespace Framework.Transaction
{
    public interface TransactionInterface
    {
        string Key { get; }
        void Execute();
    }
}
