/*
 * Renders a parameter as text on a display, built from any mix of its name, value and unit as
 * chosen by TextParts flags. The handler keeps the last basic info and the last contents it
 * received. It rebuilds the text whenever either changes, but writes nothing until both have
 * arrived. LabelHandler wraps a Label, leaves its Enabled state alone and shows a placeholder
 * until real text is written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Framework.SqaAccess.ParameterHandler
{
  /// <summary>
  /// A handler that supports all the parameter types.  However, the label never reflects user operation
  /// because the "Value" property is read-only.
  /// This flexibility is appropriate for a label in the sense that the value, the name, and the unit can be
  /// combined together or shown separately.
  /// </summary>
  public abstract class BaseTextDisplayHandler : BaseControlHandler
  {
    public BaseTextDisplayHandler(string key, ITextDisplay display, TextParts parts_to_display)
      : base(key)
    {
      DisplayText = display;

      PartsToDisplay = parts_to_display;
    }

    public TextParts PartsToDisplay { get; set; }

    public bool ShowValue
    {
      get { return getPart(TextParts.Value); }
      set { setPart(TextParts.Value, value); }
    }
    public bool ShowName
    {
      get { return getPart(TextParts.Name); }
      set { setPart(TextParts.Name, value); }
    }

    public bool ShowUnit
    {
      get { return getPart(TextParts.Unit); }
      set { setPart(TextParts.Unit, value); }
    }

    /// <summary>
    /// TextParts is used as a bit set. Each Show property reads or flips one flag without touching
    /// the others; for example, turning ShowUnit on when only Value is set gives Value | Unit.
    /// </summary>
    private bool getPart(TextParts flag) { return (PartsToDisplay & flag) != 0; }
    private void setPart(TextParts flag, bool value)
    {
      if (value)
      {
        PartsToDisplay |= flag;
      }
      else
      { PartsToDisplay &= ~flag; }
    }

    public override void UpdateView(Parameter.BasicInfo info)
    {
      m_BasicInfo = info;
      UpdateText();
    }

    public override void UpdateView(Parameter.Contents info)
    {
      m_LastContents = info;
      UpdateText();
    }

    /// <summary>
    /// With no parts selected, the current text is kept rather than cleared. Both caches must be
    /// set, so a contents update arriving before the basic info, or the reverse, is only stored.
    /// </summary>
    public void UpdateText()
    {
      if (PartsToDisplay == TextParts.None) return;

      if (m_BasicInfo != null && m_LastContents != null)
      {
        DisplayText.Text = MakeText(m_LastContents, m_BasicInfo.Name, m_BasicInfo.Unit);
      }
    }

    /// <summary>
    /// String contents win over numeric, and numeric over list. Null contents, or contents with
    /// none of the three, give an empty string.
    /// </summary>
    protected virtual string FormatValue(Parameter.Contents info)
    {
      if (info != null)
      {
        if (info.String != null)
        {
          return info.String.Value;
        }
        else
        if (info.Numeric != null)
        {
          return ValueFormatter.FormatNumber(info.Numeric);
        }
        else
        if (info.List != null)
        {
          return ValueFormatter.ListText(info.List);
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Joins the parts with ': ' after the name and a space before the unit, skipping separators
    /// next to empty parts. For name Gain, value 3.5 and unit dB all shown, the text is 'Gain: 3.5
    /// dB'. With the value hidden it is 'Gain dB', and with only the value shown it is '3.5'.
    /// </summary>
    public virtual string MakeText(Parameter.Contents contents, string name, string unit)
    {
      if (!ShowName) name = "";
      if (!ShowUnit) unit = "";
      string value = ShowValue ? FormatValue(contents) : "";

      string text = name;
      if (value != "")
      {
        if (text != "") { text += ": "; }
        text += value;
      }
      if (unit != "")
      {
        if (text != "") { text += " "; }
        text += unit;
      }
      return text;
    }

    protected readonly ITextDisplay DisplayText;

    private Parameter.BasicInfo m_BasicInfo;
    private Parameter.Contents m_LastContents;
  }

  public class LabelHandler : BaseTextDisplayHandler
  {
    public LabelHandler(string key, Label label, TextParts parts_to_display = TextParts.Value)
      : base(key, new LabelAdaptor(label), parts_to_display)
    {
      Label = label;
      // This handler never sets the label's Enabled property; visibility still follows the visible
      // conditions.
      UseEnabled = false;
      showPlaceHolder();
    }

    public readonly Label Label;

    public override Control Control { get { return Label; } }

    /// <summary>
    /// The placeholder is shown only when the value or unit is displayed. A name-only label keeps
    /// its existing text until both infos arrive.
    /// </summary>
    private void showPlaceHolder()
    {
      if (ShowValue || ShowUnit)
      {
        BeginChange();
        Label.Text = PlaceHolderText;
        EndChange();
      }
    }

    private class LabelAdaptor : ITextDisplay
    {
      public readonly Label Label;
      public LabelAdaptor(Label label) { Label = label; }
      public string Text { set { Label.Text = value; } }
    }
  }
}
