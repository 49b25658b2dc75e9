/*
 * List selection whose choices are supplied through SetItemList; SelectedValue is an int index or
 * value, and HasValue reports whether anything is selected.
 */
using System;
using System.Collections.Generic;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess.ParameterHandler
{
    public interface IListSelectable
    {
        void SetItemList(IEnumerable<ListItem> item_list);
        bool HasValue { get; }
        int SelectedValue { get; set; }
        event EventHandler SelectionChanged;
    }
}
