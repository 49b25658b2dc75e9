using System;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess.ParameterHandler
{
  /// <summary>
  /// Handler without a control: raises an event for each state or contents update of its key.
  /// </summary>
  public class NotificationHandler : BaseHandler
  {
    public NotificationHandler(string key) : base(key)
    {
    }

    public event EventHandler<StateEventArgs> StateChanged;
    public event EventHandler<ContentsEventArgs> ContentsChanged;

    public override void UpdateView(StateInfo info)
    {
      if (StateChanged != null)
      {
        StateChanged(this, new StateEventArgs(Usc, Key) { Info = info });
      }
    }

    public override void UpdateView(Contents info)
    {
      if (ContentsChanged != null)
      {
        ContentsChanged(this, new ContentsEventArgs(Usc, Key) { Contents = info });
      }
    }
  }
}
