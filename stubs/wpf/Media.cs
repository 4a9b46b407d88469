// Stand-in for the WPF media types (PresentationCore) that DashboardController hands to the chart.
using System.Collections.Generic;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte R, G, B;

        public static Color FromRgb(byte r, byte g, byte b) => new Color { R = r, G = g, B = b };
    }

    public class DoubleCollection : List<double>
    {
        public DoubleCollection()
        {
        }

        public DoubleCollection(int capacity) : base(capacity)
        {
        }
    }

    public class SolidColorBrush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
