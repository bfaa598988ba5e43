// Stand-in for JFreeChart's org.jfree.data series and series collection (they keep their data), written for 002's chart code.
using G = System.Collections.Generic;

namespace org.jfree.data.general
{
    [System.Serializable]
    public abstract class Series : java.lang.Object
    {
        private object key;
        private string description;
        protected Series(object key) : this(key, null) { }
        /// <summary>
        /// A null key is kept; JFreeChart's constructor throws IllegalArgumentException for one.
        /// </summary>
        protected Series(object key, string description) { this.key = key; this.description = description; }
        public virtual object getKey() => key;
        public virtual void setKey(object key) { this.key = key; }
        public virtual string getDescription() => description;
        public virtual void setDescription(string description) { this.description = description; }
        public abstract int getItemCount();
    }
}

namespace org.jfree.data.xy
{
    [System.Serializable]
    public class XYDataItem : java.lang.Object
    {
        private readonly java.lang.Number x;
        private readonly java.lang.Number y;
        /// <summary>
        /// A null x is kept and fails later in getXValue; JFreeChart's constructor throws
        /// IllegalArgumentException for it.
        /// </summary>
        public XYDataItem(java.lang.Number x, java.lang.Number y) { this.x = x; this.y = y; }
        public XYDataItem(double x, double y) : this(new java.lang.Double(x), new java.lang.Double(y)) { }
        public virtual java.lang.Number getX() => x;
        public virtual java.lang.Number getY() => y;
        public virtual double getXValue() => x.doubleValue();
        public virtual double getYValue() => y == null ? double.NaN : y.doubleValue();
        public override bool equals(object o) => o is XYDataItem d && java.lang.Object.instancehelper_equals(x, d.x) && (y == null ? d.y == null : java.lang.Object.instancehelper_equals(y, d.y));
        public override int hashCode() => unchecked(29 * java.lang.Object.instancehelper_hashCode(x) + (y == null ? 0 : java.lang.Object.instancehelper_hashCode(y)));
        public override string toString() => "[" + getXValue() + ", " + getYValue() + "]";
    }

    // Items kept sorted by x; an item with an x already present goes after the ones holding it.
    [System.Serializable]
    public class XYSeries : general.Series
    {
        private readonly G.List<XYDataItem> data = new G.List<XYDataItem>();
        public XYSeries(object key) : base(key) { }
        public override int getItemCount() => data.Count;
        public virtual void add(double x, double y) => add(new XYDataItem(x, y));
        public virtual void add(XYDataItem item)
        {
            int i = data.Count;
            while (i > 0 && data[i - 1].getXValue() > item.getXValue()) i--;
            data.Insert(i, item);
        }
        public virtual XYDataItem getDataItem(int index) => data[index];
        public virtual java.lang.Number getX(int index) => data[index].getX();
        public virtual java.lang.Number getY(int index) => data[index].getY();
        /// <summary>
        /// Gives -1 when x is absent; JFreeChart's sorted series returns -(insertion point) - 1
        /// from its binary search.
        /// </summary>
        public virtual int indexOf(java.lang.Number x) => data.FindIndex(d => d.getXValue() == x.doubleValue());
        public override object clone()
        {
            var s = new XYSeries(getKey());
            foreach (var d in data) s.data.Add(new XYDataItem(d.getX(), d.getY()));
            s.setDescription(getDescription());
            return s;
        }
    }

    [System.Serializable]
    public class XYSeriesCollection : java.lang.Object
    {
        private readonly G.List<XYSeries> series = new G.List<XYSeries>();
        public XYSeriesCollection() { }
        /// <summary>
        /// A null series is added; JFreeChart throws IllegalArgumentException for it.
        /// </summary>
        public virtual void addSeries(XYSeries s) { series.Add(s); }
        public virtual int getSeriesCount() => series.Count;
        public virtual XYSeries getSeries(int index) => series[index];
        public virtual int indexOf(XYSeries s) => series.IndexOf(s);
    }
}
