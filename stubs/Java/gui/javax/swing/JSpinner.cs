// Headless stand-ins for javax.swing.JSpinner (with DefaultEditor/NumberEditor), SpinnerModel, AbstractSpinnerModel, SpinnerNumberModel and SpinnerListModel (Swing): spinner models really step and bound their values and fire change events.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.beans;
using javax.swing.@event;

namespace javax.swing
{
	public interface SpinnerModel
	{
		object getValue();
		void setValue(object value);
		object getNextValue();
		object getPreviousValue();
		void addChangeListener(ChangeListener l);
		void removeChangeListener(ChangeListener l);
	}

	[Serializable]
	public abstract class AbstractSpinnerModel : java.lang.Object, SpinnerModel
	{
		protected internal EventListenerList listenerList = new EventListenerList();
		readonly List<ChangeListener> listeners = new List<ChangeListener>();
		protected AbstractSpinnerModel() { }
		protected AbstractSpinnerModel(SerializationInfo info, StreamingContext context) { }
		public abstract object getValue();
		public abstract void setValue(object value);
		public abstract object getNextValue();
		public abstract object getPreviousValue();
		public virtual void addChangeListener(ChangeListener l) { if (l != null) lock (listeners) listeners.Add(l); }
		public virtual void removeChangeListener(ChangeListener l) { lock (listeners) listeners.Remove(l); }
		public virtual ChangeListener[] getChangeListeners() { lock (listeners) return listeners.ToArray(); }
		protected virtual void fireStateChanged() { var e = new ChangeEvent(this); foreach (var l in getChangeListeners()) l.stateChanged(e); }
	}

	[Serializable]
	public class SpinnerNumberModel : AbstractSpinnerModel
	{
		java.lang.Number stepSize, value;
		object minimum, maximum; // Comparable bounds

		public SpinnerNumberModel() : this(java.lang.Integer.valueOf(0), null, null, java.lang.Integer.valueOf(1)) { }
		public SpinnerNumberModel(int value, int minimum, int maximum, int stepSize) : this(java.lang.Integer.valueOf(value), java.lang.Integer.valueOf(minimum), java.lang.Integer.valueOf(maximum), java.lang.Integer.valueOf(stepSize)) { }
		public SpinnerNumberModel(double value, double minimum, double maximum, double stepSize) : this(java.lang.Double.valueOf(value), java.lang.Double.valueOf(minimum), java.lang.Double.valueOf(maximum), java.lang.Double.valueOf(stepSize)) { }
		public SpinnerNumberModel(java.lang.Number value, object minimum, object maximum, java.lang.Number stepSize)
		{
			if (value == null || stepSize == null) throw new java.lang.IllegalArgumentException("value and stepSize must be non-null");
			if (!((minimum == null || cmp(minimum, value) <= 0) && (maximum == null || cmp(maximum, value) >= 0))) throw new java.lang.IllegalArgumentException("(minimum <= value <= maximum) is false");
			this.value = value; this.minimum = minimum; this.maximum = maximum; this.stepSize = stepSize;
		}
		protected SpinnerNumberModel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		static int cmp(object bound, java.lang.Number v) => bound is java.lang.Number n ? n.doubleValue().CompareTo(v.doubleValue()) : ((IComparable)bound).CompareTo(v);
		public virtual void setMinimum(object minimum) { this.minimum = minimum; fireStateChanged(); }
		public virtual object getMinimum() => minimum;
		public virtual void setMaximum(object maximum) { this.maximum = maximum; fireStateChanged(); }
		public virtual object getMaximum() => maximum;
		public virtual void setStepSize(java.lang.Number stepSize) { if (stepSize == null) throw new java.lang.IllegalArgumentException("null stepSize"); this.stepSize = stepSize; fireStateChanged(); }
		public virtual java.lang.Number getStepSize() => stepSize;
		java.lang.Number incrValue(int dir)
		{
			java.lang.Number newValue;
			if (value is java.lang.Double || value is java.lang.Float) newValue = java.lang.Double.valueOf(value.doubleValue() + stepSize.doubleValue() * dir);
			else if (value is java.lang.Long) newValue = java.lang.Long.valueOf(value.longValue() + stepSize.longValue() * dir);
			else newValue = java.lang.Integer.valueOf(value.intValue() + stepSize.intValue() * dir);
			if (maximum != null && cmp(maximum, newValue) < 0) return null;
			if (minimum != null && cmp(minimum, newValue) > 0) return null;
			return newValue;
		}
		public override object getNextValue() => incrValue(+1);
		public override object getPreviousValue() => incrValue(-1);
		public virtual java.lang.Number getNumber() => value;
		public override object getValue() => value;
		public override void setValue(object value)
		{
			if (!(value is java.lang.Number n)) throw new java.lang.IllegalArgumentException("illegal value");
			if (!java.lang.Object.instancehelper_equals(n, this.value)) { this.value = n; fireStateChanged(); }
		}
	}

	[Serializable]
	public class SpinnerListModel : AbstractSpinnerModel
	{
		java.util.List list; int index;
		public SpinnerListModel() : this(new object[] { "empty" }) { }
		public SpinnerListModel(object[] values) { var l = new java.util.ArrayList(); foreach (var o in values) l.add(o); list = l; }
		public SpinnerListModel(java.util.List values) { if (values == null || values.size() == 0) throw new java.lang.IllegalArgumentException("SpinnerListModel(List) expects non-null non-empty List"); list = values; }
		protected SpinnerListModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual java.util.List getList() => list;
		public virtual void setList(java.util.List l) { list = l; index = 0; fireStateChanged(); }
		public override object getValue() => list.get(index);
		public override void setValue(object elt)
		{
			int i = list.indexOf(elt);
			if (i == -1) throw new java.lang.IllegalArgumentException("invalid sequence element");
			if (i != index) { index = i; fireStateChanged(); }
		}
		public override object getNextValue() => index >= list.size() - 1 ? null : list.get(index + 1);
		public override object getPreviousValue() => index <= 0 ? null : list.get(index - 1);
	}

	[Serializable]
	public class JSpinner : JComponent
	{
		SpinnerModel model; JComponent editor; readonly ModelListener modelListener;

		public JSpinner() : this(new SpinnerNumberModel()) { }
		public JSpinner(SpinnerModel model)
		{
			if (model == null) throw new java.lang.NullPointerException("model cannot be null");
			modelListener = new ModelListener(this);
			this.model = model; model.addChangeListener(modelListener);
			setLayout(new BorderLayout());
			setEditor(createEditor(model));
		}
		protected JSpinner(SerializationInfo info, StreamingContext context) : base(info, context) { }

		protected virtual JComponent createEditor(SpinnerModel model) => model is SpinnerNumberModel ? new NumberEditor(this) : new DefaultEditor(this);
		public virtual void setModel(SpinnerModel model)
		{
			if (model == null) throw new java.lang.IllegalArgumentException("null model");
			if (model == this.model) return;
			SpinnerModel old = this.model;
			old.removeChangeListener(modelListener);
			this.model = model; model.addChangeListener(modelListener);
			firePropertyChange("model", old, model);
			setEditor(createEditor(model));
			fireStateChanged();
		}
		public virtual SpinnerModel getModel() => model;
		public virtual object getValue() => model.getValue();
		public virtual void setValue(object value) => model.setValue(value);
		public virtual object getNextValue() => model.getNextValue();
		public virtual object getPreviousValue() => model.getPreviousValue();
		// what the arrow buttons do
		public virtual void stepUp() { object v = getNextValue(); if (v != null) setValue(v); }
		public virtual void stepDown() { object v = getPreviousValue(); if (v != null) setValue(v); }
		public virtual void commitEdit() { if (editor is DefaultEditor d) d.commitEdit(); }
		public virtual void setEditor(JComponent editor)
		{
			if (editor == null) throw new java.lang.IllegalArgumentException("null editor");
			if (editor == this.editor) return;
			JComponent old = this.editor;
			if (old != null) remove(old);
			this.editor = editor;
			add(editor, BorderLayout.CENTER);
			firePropertyChange("editor", old, editor);
		}
		public virtual JComponent getEditor() => editor;
		public virtual void addChangeListener(ChangeListener l) => addL(typeof(ChangeListener), l);
		public virtual void removeChangeListener(ChangeListener l) => removeL(typeof(ChangeListener), l);
		public virtual ChangeListener[] getChangeListeners() => getL<ChangeListener>();
		protected virtual void fireStateChanged() { var e = new ChangeEvent(this); foreach (var l in getL<ChangeListener>()) l.stateChanged(e); }

		sealed class ModelListener : java.lang.Object, ChangeListener
		{
			readonly JSpinner s;
			internal ModelListener(JSpinner s) { this.s = s; }
			public void stateChanged(ChangeEvent e) => s.fireStateChanged();
		}

		// The spinner's text field: shows the model value; a committed edit sets the model.
		[Serializable]
		public class DefaultEditor : JPanel, ChangeListener, PropertyChangeListener, LayoutManager
		{
			protected DefaultEditor() : base((java.awt.LayoutManager)null) { }
			readonly JFormattedTextField ftf;
			public DefaultEditor(JSpinner spinner) : base(null)
			{
				ftf = new JFormattedTextField();
				ftf.setValue(spinner.getValue());
				ftf.setEditable(false);
				ftf.addPropertyChangeListener(this);
				add(ftf);
				setLayout(this);
				spinner.addChangeListener(this);
			}
			protected DefaultEditor(SerializationInfo info, StreamingContext context) : base(info, context) { }
			public virtual void dismiss(JSpinner spinner) => spinner.removeChangeListener(this);
			public virtual JSpinner getSpinner() => getParent() as JSpinner;
			public virtual JFormattedTextField getTextField() => ftf;
			public virtual void stateChanged(ChangeEvent e) { if (e.getSource() is JSpinner s) ftf.setValue(s.getValue()); }
			public virtual void propertyChange(PropertyChangeEvent e)
			{
				JSpinner spinner = getSpinner();
				if (spinner != null && e.getSource() == ftf && e.getPropertyName() == "value")
				{
					object v = spinner.getValue();
					try { spinner.setValue(ftf.getValue()); } catch (java.lang.IllegalArgumentException) { ftf.setValue(v); }
				}
			}
			public virtual void commitEdit() => ftf.commitEdit();
			public virtual void addLayoutComponent(string name, Component child) { }
			public virtual void removeLayoutComponent(Component child) { }
			public virtual Dimension preferredLayoutSize(Container parent) => ftf.getPreferredSize();
			public virtual Dimension minimumLayoutSize(Container parent) => ftf.getMinimumSize();
			public virtual void layoutContainer(Container parent) { }
		}

		[Serializable]
		public class NumberEditor : DefaultEditor
		{
			protected NumberEditor() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
			public NumberEditor(JSpinner spinner) : base(spinner) { getTextField().setEditable(true); }
			public NumberEditor(JSpinner spinner, string decimalFormatPattern) : this(spinner) { }
			protected NumberEditor(SerializationInfo info, StreamingContext context) : base(info, context) { }
			public virtual SpinnerNumberModel getModel() => getSpinner()?.getModel() as SpinnerNumberModel;
		}
	}
}
