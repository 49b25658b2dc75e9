/*
 * Write-only text target: callers can set Text but cannot read it back.
 */
namespace Framework.SqaAccess.ParameterHandler
{
    public interface ITextDisplay
    {
        string Text { set; }
    }
}
