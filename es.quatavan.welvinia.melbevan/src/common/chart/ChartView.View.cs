using XYSeriesCollection = org.jfree.data.xy.XYSeriesCollection;

namespace es.quatavan.welvinia.melbevan.common.chart
{
	/// <summary>
	/// A chart window: its series (collection 0 holds the property series and the series the
	/// operator actions add) and a tool bar with those actions. Closing the window removes the
	/// chart from its controller.
	/// </summary>
	public class ChartView : java.lang.Object
	{
		protected internal string title;
		protected internal ChartController controller;
		protected internal XYSeriesCollection[] seriesCollections = new XYSeriesCollection[] { new XYSeriesCollection() };
		protected internal javax.swing.JPanel mainComponent;
		protected internal javax.swing.JFrame frame;

		public ChartView(string title, ChartController controller)
		{
			this.title = title;
			this.controller = controller;
			this.mainComponent = new javax.swing.JPanel(new java.awt.BorderLayout());
			javax.swing.JToolBar toolBar = new javax.swing.JToolBar();
			toolBar.add(new AddMeanOperatorAction(this));
			toolBar.add(new AddMinimumOperatorAction(this));
			toolBar.add(new AddMaximumOperatorAction(this));
			toolBar.add(new AddAccumulativeOperatorAction(this));
			this.mainComponent.add(toolBar, java.awt.BorderLayout.NORTH);
			this.frame = new javax.swing.JFrame(title);
			this.frame.getContentPane().add(this.mainComponent);
			this.frame.setDefaultCloseOperation(javax.swing.WindowConstants.__Fields.DISPOSE_ON_CLOSE);
			this.frame.addWindowListener(new ChartViewDestroyWindowListener(this));
		}

		public virtual string getTitle()
		{
			return title;
		}

		public virtual ChartController getController()
		{
			return controller;
		}

		public virtual javax.swing.JComponent getMainComponent()
		{
			return mainComponent;
		}

		public virtual XYSeriesCollection getSeriesCollection(int index)
		{
			return seriesCollections[index];
		}

		public virtual void addPropertyChangeListener(java.beans.PropertyChangeListener listener)
		{
			mainComponent.addPropertyChangeListener(listener);
		}

		/// <summary>
		/// Shows the window in front.
		/// </summary>
		public virtual void show()
		{
			frame.setVisible(true);
			frame.toFront();
		}
	}
}
