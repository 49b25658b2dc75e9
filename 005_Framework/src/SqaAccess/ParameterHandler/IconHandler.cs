/*
 * Shows a device value as an image index on a control. BaseIndexSelectableHandler moves integer
 * values between the device and an IIndexSelectable adaptor. It suppresses echoes while it writes
 * and sends only when the adaptor reports a value. IconHandler's adaptors attach the ImageList to
 * a button or label and map the value to ImageIndex. They report no value and raise no selection
 * events, so the icon is display only.
 */
using System;
using System.Windows.Forms;

namespace Framework.SqaAccess.ParameterHandler
{
  /// <summary>
  /// Handler that updates the index of the selected image in ImageList of a control.
  /// </summary>
  public abstract class BaseIndexSelectableHandler : BaseControlHandler
  {
    public BaseIndexSelectableHandler(string key, IIndexSelectable selectable)
      : base(key)
    {
      IndexSelectable = selectable;
      IndexSelectable.SelectionChanged += new EventHandler(onSelectedValueChange);
    }

    /// <summary>
    /// Contents without an integer value leave the current index unchanged.
    /// </summary>
    public override void UpdateView(Parameter.Contents info)
    {
      if (info.HasIntValue)
      {
        SelectedValue = info.ExtractIntValue(0);
      }
    }

    public long SelectedValue
    {
      get { return IndexSelectable.SelectedValue; }
      set
      {
        BeginChange();
        IndexSelectable.SelectedValue = value;
        EndChange();
      }
    }

    public bool HasValue { get { return IndexSelectable.HasValue; } }

    private void onSelectedValueChange(object sender, EventArgs e)
    {
      if (!SuppressEvents)
      {
        SendCurrentValue();
      }
    }

    public override void SendCurrentValue()
    {
      if (HasValue)
      {
        SendIntValue(SelectedValue);
      }
    }

    protected readonly IIndexSelectable IndexSelectable;
  }

  public class IconHandler : BaseIndexSelectableHandler
  {
    public IconHandler(string key, ImageList imagelist, Button button)
      : base(key, new ButtonIconAdaptor(imagelist, button))
    {
      showPlaceHolder();
    }
    public IconHandler(string key, ImageList imagelist, Label label)
      : base(key, new LabelIconAdaptor(imagelist, label))
    {
      showPlaceHolder();
    }

    /// <summary>
    /// Returning null makes the base SetControlEnabled and SetControlVisible do nothing, so this
    /// handler never enables, disables or hides the icon's control.
    /// </summary>
    public override Control Control { get { return null; } }

    /// <summary>
    /// Index 0 is shown until a value arrives. No suppression is needed, because the adaptors raise
    /// no selection events.
    /// </summary>
    private void showPlaceHolder()
    {
      IndexSelectable.SelectedValue = 0;
    }

    public override void SendCurrentValue()
    {
    }

    private abstract class IndexDisplayAdaptor : IIndexSelectable
    {
      public abstract long SelectedValue
      {
        get;
        set;
      }
      public bool HasValue { get { return false; } }
      public event EventHandler SelectionChanged { add { } remove { } }
    }

    private class ButtonIconAdaptor : IndexDisplayAdaptor
    {
      public readonly Button Button;
      public ButtonIconAdaptor(ImageList imagelist, Button button) { Button = button; Button.ImageList = imagelist; }
      /// <summary>
      /// The long value is narrowed to int for ImageIndex.
      /// </summary>
      public override long SelectedValue { get { return Button.ImageIndex; } set { Button.ImageIndex = (int)value; } }
    }
    private class LabelIconAdaptor : IndexDisplayAdaptor
    {
      public readonly Label Label;
      public LabelIconAdaptor(ImageList imagelist, Label label) { Label = label; Label.ImageList = imagelist; }
      public override long SelectedValue { get { return Label.ImageIndex; } set { Label.ImageIndex = (int)value; } }
    }
  }
}
