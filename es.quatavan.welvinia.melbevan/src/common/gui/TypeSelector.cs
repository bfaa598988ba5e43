/*
 * A combo box whose items are model types and which draws them itself: it is its own list cell
 * renderer and delegates the painting to a DefaultListCellRenderer, using text made by a
 * TextTypeFormatter. Items enter through addItem, which accepts only types or a null shown as a
 * blank placeholder, and through the bulk addItems methods, which lock the source list while
 * copying. The factory constructor adds the basic types at once, while setFactory only stores a
 * factory for a later addBasicTypes call. setLocale passes a new locale to the renderer, the combo
 * box, the formatter and a localizable factory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.i18n;
using IKVM.Attributes;
using ikvm.runtime;
using java.lang;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.common.gui
{

	[Implements(new string[] { "javax.swing.ListCellRenderer", "es.quatavan.welvinia.renvilor.i18n.Localable" })]
	[Serializable]
	public class TypeSelector : JComboBox, ListCellRenderer, Localable
	{


		// Calls base.addItem directly, so the type check in the override is skipped; without a
		// factory it adds nothing and returns false.
		[LineNumberTable(new byte[] { 160, 88, 107, 113, 113, 113, 113, 113, 113, 113, 113, 162 })]
		public virtual bool addBasicTypes()
		{
			bool result;
			if (this.factory != null)
			{
				base.addItem(this.factory.buildAgentType());
				base.addItem(this.factory.buildBooleanType());
				base.addItem(this.factory.buildFloatType());
				base.addItem(this.factory.buildIdentifierType());
				base.addItem(this.factory.buildIntegerType());
				base.addItem(this.factory.buildRoleType());
				base.addItem(this.factory.buildStringType());
				base.addItem(this.factory.buildTimeType());
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}


		[LineNumberTable(new byte[] { 160, 179, 131, 141, 136, 201, 255, 16, 70 })]
		public override void addItem(object @object)
		{
			// A null becomes the single-space string, which the renderer shows as is; any other
			// non-type value is rejected with IllegalArgumentException.
			if (@object == null)
			{
				base.addItem(" ");
			}
			else if (@object is es.quatavan.welvinia.melbevan.common.model.Type)
			{
				base.addItem(@object);
			}
			else
			{
				string message = new StringBuilder().append("The element '").append(@object).append(" isn't a type, so it can't be added in the combo box.").toString();
				throw new IllegalArgumentException(message);
			}
		}


		[LineNumberTable(new byte[] { 72, 136, 107, 135, 107, 135 })]
		public TypeSelector()
		{
			renderer = new DefaultListCellRenderer();
			// The selector renders its own items; the delegate only supplies the label that is
			// returned.
			setRenderer(this);
			formatter = new TextTypeFormatter();
			factory = null;
		}

		
		[LineNumberTable(new byte[] { 89, 136, 107, 135, 107, 103, 135 })]
		public TypeSelector(TypeFactory factory)
		{
			renderer = new DefaultListCellRenderer();
			setRenderer(this);
			formatter = new TextTypeFormatter();
			this.factory = factory;
			// Unlike setFactory, this constructor fills the list right away.
			addBasicTypes();
		}

		
		[LineNumberTable(new byte[] { 117, 255, 15, 69, 108, 108, 109, 209 })]
		[Throws(new string[] { "java.util.MissingResourceException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setLocale(Locale locale)
		{
			// The renderer's locale marks the current one; the update runs only when the new
			// locale differs by reference and by equals, so setting the same locale twice does
			// nothing the second time.
			if (renderer.getLocale() != locale)
			{
				if (renderer.getLocale() == null || !renderer.getLocale().equals(locale))
				{
					renderer.setLocale(locale);
					base.setLocale(locale);
					formatter.setLocale(locale);
					// The factory is told of the change only if it implements Localable.
					if (this.factory is Localable)
					{
						((Localable) (object) this.factory).setLocale(locale);
					}
				}
			}
		}

		
		public virtual TypeFactory getFactory()
		{
			return factory;
		}

		
		// Stores the factory without adding any types; call addBasicTypes afterwards to use it.
		public virtual void setFactory(TypeFactory factory)
		{
			this.factory = factory;
		}


		[LineNumberTable(new byte[] { 160, 118, 139, 136, 103, 102, 45, 198, 175 })]
		public virtual void addItems(List types)
		{
			if (types != null && !types.isEmpty())
			{
				// Locking keeps size and get consistent with code that synchronizes on the same
				// list. Each element still passes through the checking addItem, so a non-type
				// stops the loop with an exception after the earlier items were added.
				Monitor.Enter(types);
				try
				{
					int count = types.size();
					for (int i = 0; i < count; i++)
					{
						addItem(types.get(i));
					}
				}
				finally
				{
					Monitor.Exit(types);
				}
			}
		}


		[LineNumberTable(new byte[] { 160, 147, 142, 136, 103, 134, 104, 105, 231, 60, 230, 73, 175 })]
		public virtual void addItems(List types, Class clazz)
		{
			if (types != null && !types.isEmpty())
			{
				Monitor.Enter(types);
				try
				{
					int count = types.size();
					for (int i = 0; i < count; i++)
					{
						object item = types.get(i);
						// Only instances of clazz are added, so clazz must not be null when the
						// list has elements.
						if (clazz.isInstance(item))
						{
							addItem(item);
						}
					}
				}
				finally
				{
					Monitor.Exit(types);
				}
			}
		}


		[LineNumberTable(new byte[] { 159, 61, 99, 99, 113, 179, 113, 177, 136, 147, 136, 222, 176 })]
		public virtual java.awt.Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			// Colors come from the list, so the delegate matches selected and unselected rows.
			if (isSelected)
			{
				renderer.setBackground(list.getSelectionBackground());
				renderer.setForeground(list.getSelectionForeground());
			}
			else
			{
				renderer.setBackground(list.getBackground());
				renderer.setForeground(list.getForeground());
			}
			// Strings such as the blank placeholder are shown unchanged, types are formatted, and
			// anything else, including null, shows empty text.
			if (value is string)
			{
				renderer.setText((string) value);
			}
			else if (value is es.quatavan.welvinia.melbevan.common.model.Type)
			{
				renderer.setText(formatter.toText((es.quatavan.welvinia.melbevan.common.model.Type) value));
			}
			else
			{
				renderer.setText("");
			}
			return renderer;
		}


		// Forwards the interface call to the component's own getLocale.
		[HideFromJava]
		Locale Localable.getLocale()
		{
			return getLocale();
		}

		[HideFromJava]
		protected TypeSelector(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		
		
		// A single label is returned for every cell; only its colors and text change per call.
		protected internal DefaultListCellRenderer renderer;

		
		protected internal TextTypeFormatter formatter;

		// May be null, in which case addBasicTypes adds nothing.
		protected internal TypeFactory factory;
	}
}
