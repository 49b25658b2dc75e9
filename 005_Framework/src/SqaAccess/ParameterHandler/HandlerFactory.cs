/*
 * Picks a handler by the runtime type of a control: list controls, check boxes, numeric up-downs,
 * text boxes, labels and buttons each get their own handler, and any other control yields null.
 * The checks use 'as', so derived types match their base's handler.
 */
using System.Windows.Forms;

namespace Framework.SqaAccess.ParameterHandler
{
  public static class HandlerFactory
  {
    public static BaseHandler Create(string key, Control control)
    {
      ListControl lc = control as ListControl;
      if (lc != null)
      {
        return new ListControlHandler(key, lc);
      }

      CheckBox cb = control as CheckBox;
      if (cb != null)
      {
        return new CheckBoxHandler(key, cb);
      }

      NumericUpDown nc = control as NumericUpDown;
      if (nc != null)
      {
        return new NumericHandler(key, nc);
      }

      TextBox tb = control as TextBox;
      if (tb != null)
      {
        return new TextBoxHandler(key, tb);
      }

      Label lbl = control as Label;
      if (lbl != null)
      {
        return new LabelHandler(key, lbl);
      }

      Button btn = control as Button;
      if (btn != null)
      {
        // Buttons get the default empty argument with state handling switched on.
        return new ButtonHandler(key, btn);
      }

      return null;
    }
  }
}
