/*
 * Connects a list control to a list-typed parameter. Incoming list contents replace the control's
 * items and selection under the suppress counter. A user's selection change sends the selected
 * integer value back to the device. ListControlHandler binds the items as a data source of text
 * and value pairs. It starts with a single placeholder item whose value -1 marks no value, so
 * nothing is sent until a real item is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Framework.SqaAccess.ParameterHandler
{
  /// <summary>
  /// Handler that supports write back.
  /// </summary>
  public abstract class BaseListSelectableHandler : BaseControlHandler
  {
    public BaseListSelectableHandler(string key, IListSelectable selectable) : base(key)
    {
      ListSelectable = selectable;
      ListSelectable.SelectionChanged += new EventHandler(onSelectedValueChange);
    }

    public override void UpdateView(Parameter.Contents info)
    {
      if (info.List != null)
      {
        setListInfo(info.List);
      }
    }

    /// <summary>
    /// Items are rebound before the selection is set, since the selected value is looked up in the
    /// new list. Any SelectedValueChanged raised by either step is not sent back.
    /// </summary>
    private void setListInfo(Parameter.ListInfo info)
    {
      BeginChange();
      ListSelectable.SetItemList(info.Items);
      ListSelectable.SelectedValue = info.SelectedValue;
      EndChange();
    }

    public int SelectedValue
    {
      get { return ListSelectable.SelectedValue; }
      set
      {
        BeginChange();
        ListSelectable.SelectedValue = value;
        EndChange();
      }
    }

    public bool HasValue { get { return ListSelectable.HasValue; } }

    private void onSelectedValueChange(object sender, EventArgs e)
    {
      if (!SuppressEvents)
      {
        SendCurrentValue();
      }
    }

    /// <summary>
    /// HasValue is false with no selection or with the placeholder selected, so neither is sent to
    /// the device.
    /// </summary>
    public override void SendCurrentValue()
    {
      if (HasValue)
      {
        SendIntValue(SelectedValue);
      }
    }

    protected readonly IListSelectable ListSelectable;
  }

  public class ListControlHandler : BaseListSelectableHandler
  {
    public ListControlHandler(string key, ListControl listcontrol)
      : base(key, new ListControlAdaptor(listcontrol))
    {
      ListControl = listcontrol;
      showPlaceHolder();
    }

    public readonly ListControl ListControl;

    public override Control Control { get { return ListControl; } }

    /// <summary>
    /// The placeholder carries value -1, which HasValue treats as no value.
    /// </summary>
    private void showPlaceHolder()
    {
      BeginChange();
      List<Parameter.ListItem> items = new List<Parameter.ListItem>();
      items.Add(new Parameter.ListItem(PlaceHolderText, -1));
      ListSelectable.SetItemList(items);
      EndChange();
    }

    private class ListControlAdaptor : IListSelectable
    {
      public readonly ListControl ListControl;
      public ListControlAdaptor(ListControl listcontrol)
      {
        ListControl = listcontrol;
      }
      /// <summary>
      /// SelectedValue comes back as an object, so object.Equals compares it with a boxed int -1.
      /// </summary>
      public bool HasValue { get { return ListControl.SelectedIndex >= 0 && !object.Equals(ListControl.SelectedValue, -1); } }
      public void SetItemList(IEnumerable<Parameter.ListItem> item_list)
      {
        List<ItemObject> items = new List<ItemObject>();
        foreach (var item in item_list)
        {
          items.Add(new ItemObject(item.Name, item.Value));
        }
        // DisplayMember and ValueMember name the ItemObject properties Text and Value.
        ListControl.DataSource = items;
        ListControl.DisplayMember = "Text";
        ListControl.ValueMember = "Value";
      }

      public int SelectedValue
      {
        // Returns -1 when there is no selection or the placeholder is selected, matching the
        // placeholder's own value.
        get { return HasValue ? (int)ListControl.SelectedValue : -1; }
        set { ListControl.SelectedValue = value; }
      }

      public event EventHandler SelectionChanged
      { add { ListControl.SelectedValueChanged += value; } remove { ListControl.SelectedValueChanged -= value; } }

      private class ItemObject
      {
        public ItemObject(string text, int value) { Text = text; Value = value; }
        public string Text { get; set; }
        public int Value { get; set; }

        /// <summary>
        /// ToString also returns Text, which list controls fall back on for display.
        /// </summary>
        public override string ToString()
        {
          return Text;
        }
      }
    }
  }
}
