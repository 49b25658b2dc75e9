/*
 * Maps matrix cell results to display colours and builds the matching legend. A cell state picks a
 * fixed colour, except for OK cells, whose BER is matched against a descending threshold list so
 * that higher error rates get warmer colours. The legend labels are derived from the same list, so
 * changing a threshold updates both. MergeColor blends two colours channel by channel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TrainPCIe.MatrixSearch.View
{
    public static class MatrixControlStyle
    {
        public static Color COLOR_NA = Color.LightGray;
        public static Color COLOR_LINK_FAIL = Color.Gray;
        public static Color COLOR_ERROR = Color.Red;

        /// <summary>
        /// A lower bound: a BER at or above Value takes Color, unless an earlier, higher threshold
        /// matched first.
        /// </summary>
        public class Threshold
        {
            public Threshold(double value, Color color)
            {
                Value = value;
                Color = color;
            }

            public double Value { get; private set; }
            public Color Color { get; private set; }
        }

        /// <summary>
        /// Must stay in descending order. GetColor returns at the first threshold the BER reaches,
        /// and the legend labels assume each bound lies below the one before it.
        /// </summary>
        public static List<Threshold> BerThresholds = new List<Threshold>
        {
            new Threshold(1.00E-08, Color.Orange),
            new Threshold(1.00E-09, Color.FromArgb(0xff, 0xd2, 0x00)),
            new Threshold(1.00E-10, Color.Yellow),
            new Threshold(1.00E-11, Color.FromArgb(0xd2, 0xff, 0x00)),
            new Threshold(1.00E-12, Color.FromArgb(0xa0, 0xff, 0x00)),
        };
        public static Color COLOR_ERROR_FREE = Color.FromArgb(0x00, 0xff, 0x00);

        /// <summary>
        /// For example, 5E-10 misses 1E-8 and 1E-9 and first reaches 1E-10, so it is yellow. Any
        /// BER under 1E-12, including 0, is error free, and states not listed fall back to
        /// COLOR_NA.
        /// </summary>
        public static Color GetColor(MatrixControl.CellState state, Double ber)
        {
            switch (state)
            {
                case MatrixControl.CellState.NA:
                    return MatrixControlStyle.COLOR_NA;
                case MatrixControl.CellState.LinkFail:
                    return MatrixControlStyle.COLOR_LINK_FAIL;
                case MatrixControl.CellState.NG:
                    return MatrixControlStyle.COLOR_ERROR;
                case MatrixControl.CellState.OK:
                    foreach (var threshold in BerThresholds)
                    {
                        if (ber >= threshold.Value) return threshold.Color;
                    }
                    return MatrixControlStyle.COLOR_ERROR_FREE;
            }

            return MatrixControlStyle.COLOR_NA;
        }

        public static Color GetColor(MatrixControl.CellResult result)
        {
            double ber;
            // BER text that does not parse counts as 0, so an OK cell with such text is drawn as
            // error free.
            if (!double.TryParse(result.BER, out ber)) ber = 0;
            return GetColor(result.State, ber);
        }

        public class LegendItem
        {
            public LegendItem(Color color, String text)
            {
                Color = color;
                Text = text;
            }

            public Color Color { get; private set; }
            public String Text { get; private set; }
        }

        /// <summary>
        /// Rebuilt on every read. The "0E-0" format gives labels such as "BER &gt;= 1E-8", then
        /// "1E-8 &gt; BER &gt;= 1E-9", placed between the fixed link-fail and error entries at the
        /// top and the error-free entry at the end.
        /// </summary>
        public static List<LegendItem> LegendItems
        {
            get
            {
                List<LegendItem> legendItems = new List<LegendItem>();
                legendItems.Add(new LegendItem(COLOR_LINK_FAIL, "Link fail"));
                legendItems.Add(new LegendItem(COLOR_ERROR, "Sync loss / Clock loss"));

                String previousValue = "";
                foreach (var threshold in BerThresholds)
                {
                    String currentValue = threshold.Value.ToString("0E-0");
                    String label;
                    if (String.IsNullOrEmpty(previousValue))
                    {
                        label = String.Format("BER >= {0}", currentValue);
                    }
                    else
                    {
                        label = String.Format("{0} > BER >= {1}", previousValue, currentValue);
                    }
                    legendItems.Add(new LegendItem(threshold.Color, label));
                    previousValue = currentValue;
                }
                legendItems.Add(new LegendItem(COLOR_ERROR_FREE, "Error free"));

                return legendItems;
            }
        }

        /// <summary>
        /// Linear blend per channel: ratio 0 gives color1 and ratio 1 gives color2, while 0.5 of
        /// red and green gives (127, 127, 0) because the casts truncate. Alpha is always opaque.
        /// Ratios outside 0 to 1 can push a channel past 0..255, which Color.FromArgb rejects.
        /// </summary>
        public static Color MergeColor(Color color1, Color color2, double ratio)
        {
            Color merged_color = Color.FromArgb((int)(color1.R * (1 - ratio) + color2.R * ratio), (int)(color1.G * (1 - ratio) + color2.G * ratio), (int)(color1.B * (1 - ratio) + color2.B * ratio));
            return merged_color;
        }
    }
}
