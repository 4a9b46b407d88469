// Stand-in for LiveCharts 0.9 (LiveCharts.Wpf): not served by NuGet here. Plain classes holding what
// the chart is given; nothing is drawn. The WPF values (DoubleCollection, Brush) are kept as objects.
using System;
using System.Collections;
using System.Collections.Generic;
using LiveCharts.Wpf;

namespace LiveCharts
{
    public class SeriesCollection : List<LineSeries>
    {
    }

    public class ChartValues<T> : List<T>
    {
        public ChartValues(IEnumerable<T> values) : base(values)
        {
        }
    }
}

namespace LiveCharts.Wpf
{
    public class CartesianChart
    {
        public SeriesCollection Series { get; set; } = new SeriesCollection();
        public List<Axis> AxisX { get; } = new List<Axis>();
        public List<Axis> AxisY { get; } = new List<Axis>();
    }

    public class LineSeries
    {
        public string Title { get; set; }
        public IEnumerable Values { get; set; }
        public double StrokeThickness { get; set; }
        public object StrokeDashArray { get; set; }
        public double PointGeometrySize { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; }
        public IList<string> Labels { get; set; }
        public Func<double, string> LabelFormatter { get; set; }
        public Separator Separator { get; set; }
    }

    public class Separator
    {
        public double Step { get; set; }
        public bool IsEnabled { get; set; }
        public double StrokeThickness { get; set; }
        public object StrokeDashArray { get; set; }
        public object Stroke { get; set; }
    }
}
