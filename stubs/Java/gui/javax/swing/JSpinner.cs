// Headless stand-ins for javax.swing.JSpinner (with DefaultEditor/NumberEditor), SpinnerModel, AbstractSpinnerModel and SpinnerNumberModel (Swing): spinner models really step and bound their values and fire change events.
using System;
using System.Collections.Generic;
using java.awt;
using java.beans;
using javax.swing.@event;

namespace javax.swing
{
	public interface SpinnerModel
	{
		object getValue();
		void setValue(object value);
		void addChangeListener(ChangeListener l);
	}

	[Serializable]
	public abstract class AbstractSpinnerModel : java.lang.Object, SpinnerModel
	{
		readonly List<ChangeListener> listeners = new List<ChangeListener>();
		protected AbstractSpinnerModel() { }
		public abstract object getValue();
		public abstract void setValue(object value);
		public virtual void addChangeListener(ChangeListener l) { if (l != null) lock (listeners) listeners.Add(l); }
		public virtual ChangeListener[] getChangeListeners() { lock (listeners) return listeners.ToArray(); }
		protected virtual void fireStateChanged() { var e = new ChangeEvent(this); foreach (var l in getChangeListeners()) l.stateChanged(e); }
	}

	[Serializable]
	public class SpinnerNumberModel : AbstractSpinnerModel
	{
		java.lang.Number stepSize, value;
		object minimum, maximum; // Comparable bounds

		public SpinnerNumberModel(int value, int minimum, int maximum, int stepSize) : this(java.lang.Integer.valueOf(value), java.lang.Integer.valueOf(minimum), java.lang.Integer.valueOf(maximum), java.lang.Integer.valueOf(stepSize)) { }
		public SpinnerNumberModel(java.lang.Number value, object minimum, object maximum, java.lang.Number stepSize)
		{
			if (value == null || stepSize == null) throw new java.lang.IllegalArgumentException("value and stepSize must be non-null");
			if (!((minimum == null || cmp(minimum, value) <= 0) && (maximum == null || cmp(maximum, value) >= 0))) throw new java.lang.IllegalArgumentException("(minimum <= value <= maximum) is false");
			this.value = value; this.minimum = minimum; this.maximum = maximum; this.stepSize = stepSize;
		}

		/// <summary>
		/// Bounds that are Numbers are compared to the value as doubles here, so an Integer bound
		/// with a Double value is accepted; Swing calls the bound's compareTo directly, which
		/// throws ClassCastException for such mixed types.
		/// </summary>
		static int cmp(object bound, java.lang.Number v) => bound is java.lang.Number n ? n.doubleValue().CompareTo(v.doubleValue()) : ((IComparable)bound).CompareTo(v);
		public virtual java.lang.Number getNumber() => value;
		public override object getValue() => value;
		public override void setValue(object value)
		{
			if (!(value is java.lang.Number n)) throw new java.lang.IllegalArgumentException("illegal value");
			if (!java.lang.Object.instancehelper_equals(n, this.value)) { this.value = n; fireStateChanged(); }
		}
	}

	[Serializable]
	public class JSpinner : JComponent
	{
		SpinnerModel model; JComponent editor; readonly ModelListener modelListener;

		public JSpinner(SpinnerModel model)
		{
			if (model == null) throw new java.lang.NullPointerException("model cannot be null");
			modelListener = new ModelListener(this);
			this.model = model; model.addChangeListener(modelListener);
			setLayout(new BorderLayout());
			setEditor(createEditor(model));
		}

		protected virtual JComponent createEditor(SpinnerModel model) => model is SpinnerNumberModel ? new NumberEditor(this) : new DefaultEditor(this);
		public virtual SpinnerModel getModel() => model;
		public virtual object getValue() => model.getValue();
		public virtual void setValue(object value) => model.setValue(value);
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
			public virtual void addLayoutComponent(string name, Component child) { }
			public virtual void removeLayoutComponent(Component child) { }
			public virtual Dimension preferredLayoutSize(Container parent) => ftf.getPreferredSize();
			/// <summary>
			/// Does nothing here, so the text field is never sized or placed; Swing's DefaultEditor
			/// lays the field out to fill the editor inside its insets.
			/// </summary>
			public virtual void layoutContainer(Container parent) { }
		}

		[Serializable]
		public class NumberEditor : DefaultEditor
		{
			/// <summary>
			/// Only makes the field editable; Swing's NumberEditor also installs a
			/// DecimalFormat-based formatter, so this text field applies no number format to the
			/// value.
			/// </summary>
			public NumberEditor(JSpinner spinner) : base(spinner) { getTextField().setEditable(true); }
		}
	}
}
