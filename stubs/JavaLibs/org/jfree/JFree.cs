// Stand-in for JFreeChart (org.jfree.data series/datasets that keep their data; org.jfree.chart classes that hold their dataset and draw nothing), written for 002's chart code.
using G = System.Collections.Generic;

namespace org.jfree.data.general
{
    [System.Serializable]
    public abstract class Series : java.lang.Object
    {
        private object key;
        private string description;
        protected Series() { }
        protected Series(object key) : this(key, null) { }
        protected Series(object key, string description) { this.key = key ?? throw new java.lang.IllegalArgumentException("Null 'key' argument."); this.description = description; }
        public virtual object getKey() => key;
        public virtual void setKey(object key) { this.key = key ?? throw new java.lang.IllegalArgumentException("Null 'key' argument."); }
        public virtual string getDescription() => description;
        public virtual void setDescription(string description) { this.description = description; }
        public abstract int getItemCount();
        public virtual bool isEmpty() => getItemCount() == 0;
    }
}

namespace org.jfree.data.xy
{
    [System.Serializable]
    public class XYDataItem : java.lang.Object, java.lang.Comparable
    {
        private readonly java.lang.Number x;
        private java.lang.Number y;
        public XYDataItem(java.lang.Number x, java.lang.Number y) { this.x = x; this.y = y; }
        public XYDataItem(double x, double y) : this(new java.lang.Double(x), new java.lang.Double(y)) { }
        public virtual java.lang.Number getX() => x;
        public virtual java.lang.Number getY() => y;
        public virtual double getXValue() => x.doubleValue();
        public virtual double getYValue() => y == null ? double.NaN : y.doubleValue();
        public virtual void setY(java.lang.Number y) { this.y = y; }
        public virtual int compareTo(object o) => o is XYDataItem d ? x.doubleValue().CompareTo(d.x.doubleValue()) : 1;
        int System.IComparable.CompareTo(object o) => compareTo(o);
        public override bool equals(object o) => o is XYDataItem d && java.lang.Object.instancehelper_equals(x, d.x) && (y == null ? d.y == null : java.lang.Object.instancehelper_equals(y, d.y));
        public override int hashCode() => unchecked(29 * java.lang.Object.instancehelper_hashCode(x) + (y == null ? 0 : java.lang.Object.instancehelper_hashCode(y)));
        public override string toString() => "[" + getXValue() + ", " + getYValue() + "]";
    }

    // Items kept sorted by x when autoSort (the default); duplicate x values allowed unless disabled.
    [System.Serializable]
    public class XYSeries : general.Series
    {
        private readonly G.List<XYDataItem> data = new G.List<XYDataItem>();
        private readonly bool autoSort, allowDuplicateXValues;
        protected XYSeries() { autoSort = true; allowDuplicateXValues = true; }
        public XYSeries(object key) : this(key, true, true) { }
        public XYSeries(object key, bool autoSort) : this(key, autoSort, true) { }
        public XYSeries(object key, bool autoSort, bool allowDuplicateXValues) : base(key) { this.autoSort = autoSort; this.allowDuplicateXValues = allowDuplicateXValues; }
        public override int getItemCount() => data.Count;
        public virtual java.util.List getItems() { var r = new java.util.ArrayList(); foreach (var d in data) r.add(d); return r; }
        public virtual void add(double x, double y) => add(new XYDataItem(x, y));
        public virtual void add(java.lang.Number x, java.lang.Number y) => add(new XYDataItem(x, y));
        public virtual void add(XYDataItem item)
        {
            if (item == null) throw new java.lang.IllegalArgumentException("Null 'item' argument.");
            if (!allowDuplicateXValues && indexOf(item.getX()) >= 0) throw new SeriesException("X-value already exists.");
            if (autoSort)
            {
                int i = data.Count;
                while (i > 0 && data[i - 1].getXValue() > item.getXValue()) i--;
                data.Insert(i, item);
            }
            else data.Add(item);
        }
        public virtual XYDataItem getDataItem(int index) => data[index];
        public virtual java.lang.Number getX(int index) => data[index].getX();
        public virtual java.lang.Number getY(int index) => data[index].getY();
        public virtual int indexOf(java.lang.Number x) => data.FindIndex(d => d.getXValue() == x.doubleValue());
        public virtual XYDataItem remove(int index) { var d = data[index]; data.RemoveAt(index); return d; }
        public virtual void clear() { data.Clear(); }
        public override object clone()
        {
            var s = new XYSeries(getKey(), autoSort, allowDuplicateXValues);
            foreach (var d in data) s.data.Add(new XYDataItem(d.getX(), d.getY()));
            s.setDescription(getDescription());
            return s;
        }
    }

    [System.Serializable]
    public class SeriesException : java.lang.RuntimeException
    {
        public SeriesException(string message) : base(message) { }
    }

    public interface XYDataset
    {
        int getSeriesCount();
        object getSeriesKey(int series);
        int getItemCount(int series);
        double getXValue(int series, int item);
        double getYValue(int series, int item);
    }

    [System.Serializable]
    public class XYSeriesCollection : java.lang.Object, XYDataset
    {
        private readonly G.List<XYSeries> series = new G.List<XYSeries>();
        public XYSeriesCollection() { }
        public XYSeriesCollection(XYSeries series) { if (series != null) addSeries(series); }
        public virtual void addSeries(XYSeries s)
        {
            if (s == null) throw new java.lang.IllegalArgumentException("Null 'series' argument.");
            series.Add(s);
        }
        public virtual void removeSeries(int index) => series.RemoveAt(index);
        public virtual void removeSeries(XYSeries s) => series.Remove(s);
        public virtual void removeAllSeries() => series.Clear();
        public virtual int getSeriesCount() => series.Count;
        public virtual java.util.List getSeries() { var r = new java.util.ArrayList(); foreach (var s in series) r.add(s); return r; }
        public virtual XYSeries getSeries(int index)
        {
            if (index < 0 || index >= series.Count) throw new java.lang.IllegalArgumentException("Series index out of bounds");
            return series[index];
        }
        public virtual int indexOf(XYSeries s) => series.IndexOf(s);
        public virtual object getSeriesKey(int index) => getSeries(index).getKey();
        public virtual int getItemCount(int index) => getSeries(index).getItemCount();
        public virtual double getXValue(int s, int item) => getSeries(s).getDataItem(item).getXValue();
        public virtual double getYValue(int s, int item) => getSeries(s).getDataItem(item).getYValue();
    }
}

namespace org.jfree.chart.plot
{
    public sealed class PlotOrientation : java.lang.Object
    {
        public static readonly PlotOrientation HORIZONTAL = new PlotOrientation("PlotOrientation.HORIZONTAL"), VERTICAL = new PlotOrientation("PlotOrientation.VERTICAL");
        private readonly string name;
        private PlotOrientation(string name) { this.name = name; }
        public override string toString() => name;
    }

    public abstract class Plot : java.lang.Object
    {
        protected Plot() { }
    }

    public class XYPlot : Plot
    {
        private readonly G.List<data.xy.XYDataset> datasets = new G.List<data.xy.XYDataset> { null };
        private PlotOrientation orientation = PlotOrientation.VERTICAL;
        private string domainLabel, rangeLabel;
        public XYPlot() { }
        public XYPlot(data.xy.XYDataset dataset, string domainLabel, string rangeLabel) { datasets[0] = dataset; this.domainLabel = domainLabel; this.rangeLabel = rangeLabel; }
        public virtual data.xy.XYDataset getDataset() => datasets[0];
        public virtual data.xy.XYDataset getDataset(int index) => index < datasets.Count ? datasets[index] : null;
        public virtual void setDataset(data.xy.XYDataset dataset) => setDataset(0, dataset);
        public virtual void setDataset(int index, data.xy.XYDataset dataset) { while (datasets.Count <= index) datasets.Add(null); datasets[index] = dataset; }
        public virtual int getDatasetCount() => datasets.Count;
        public virtual PlotOrientation getOrientation() => orientation;
        public virtual void setOrientation(PlotOrientation orientation) { this.orientation = orientation; }
        public virtual string getDomainAxisLabel() => domainLabel;
        public virtual string getRangeAxisLabel() => rangeLabel;
    }
}

namespace org.jfree.chart
{
    public class JFreeChart : java.lang.Object
    {
        private string title;
        private readonly plot.Plot plot;
        private readonly bool legend;
        public JFreeChart(plot.Plot plot) : this(null, plot) { }
        public JFreeChart(string title, plot.Plot plot) : this(title, plot, true) { }
        public JFreeChart(string title, plot.Plot plot, bool createLegend) { this.title = title; this.plot = plot; legend = createLegend; }
        public virtual plot.Plot getPlot() => plot;
        public virtual plot.XYPlot getXYPlot() => (plot.XYPlot)plot;
        public virtual string getTitleText() => title;
        public virtual void setTitle(string title) { this.title = title; }
        public virtual bool hasLegend() => legend;
    }

    public abstract class ChartFactory : java.lang.Object
    {
        protected ChartFactory() { }
        public static JFreeChart createXYLineChart(string title, string xAxisLabel, string yAxisLabel, data.xy.XYDataset dataset, plot.PlotOrientation orientation, bool legend, bool tooltips, bool urls)
        {
            var p = new plot.XYPlot(dataset, xAxisLabel, yAxisLabel);
            p.setOrientation(orientation);
            return new JFreeChart(title, p, legend);
        }
    }

    // A Swing panel that holds the chart; the headless GUI stand-in paints nothing.
    [System.Serializable]
    public class ChartPanel : javax.swing.JPanel
    {
        private JFreeChart chart;
        public ChartPanel(JFreeChart chart) { this.chart = chart; }
        public virtual JFreeChart getChart() => chart;
        public virtual void setChart(JFreeChart chart) { this.chart = chart; }
    }
}
