using System.Drawing;
using System.Windows.Forms;

namespace TrainUSB.View
{
    /// <summary>
    /// Placement helpers for the designer files of this plug-in's views: captions and controls on
    /// a fixed grid.
    /// </summary>
    internal static class Layout
    {
        public static T Put<T>(T control, Control parent, int x, int y, int width, int height, string text = null) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            if (text != null)
            {
                control.Text = text;
            }
            if (control is ComboBox)
            {
                ((ComboBox)(object)control).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            // Every text box of these views without a text of its own shows a result or a fixed
            // value.
            if (control is TextBox && text == null)
            {
                ((TextBox)(object)control).ReadOnly = true;
            }
            parent.Controls.Add(control);
            return control;
        }

        // A caption label that no code refers to.
        public static Label Caption(Control parent, string text, int x, int y, int width)
        {
            return Put(new Label(), parent, x, y + 3, width, 18, text);
        }

        // A caption and its control on one row.
        public static T Row<T>(Control parent, string text, T control, int x, int y, int captionWidth, int width) where T : Control
        {
            Caption(parent, text, x, y, captionWidth);
            return Put(control, parent, x + captionWidth + 4, y, width, 23);
        }

        // A caption and one control per lane on one row; lane 1 stands 90 px right of lane 0.
        public static void Lanes(Control parent, string text, Control lane0, Control lane1, int y, int captionWidth = 130)
        {
            Caption(parent, text, 8, y, captionWidth);
            Put(lane0, parent, captionWidth + 12, y, 86, 23);
            Put(lane1, parent, captionWidth + 102, y, 86, 23);
        }
    }
}
