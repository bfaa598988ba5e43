/*
 * Edits a table cell holding a model type through a combo box whose items are the formatted text
 * of each type. Two lists are kept in step: addType appends the text to the combo box and the type
 * object to types, so a combo index picks the matching type back out. The constructor fills both
 * lists with the factory's basic types, then the ontology's enumeration, extended and data types,
 * with each group sorted. Closing or cancelling the popup ends editing, and the table then reads
 * the chosen type from getCellEditorValue.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.i18n;
using IKVM.Attributes;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.table;
using javax.swing.@event;

namespace es.quatavan.welvinia.melbevan.common.gui
{
	[Implements(new string[] { "javax.swing.table.TableCellEditor", "javax.swing.event.PopupMenuListener", "es.quatavan.welvinia.renvilor.i18n.Localable" })]
	[Serializable]
	public class TypeCellEditor : AbstractCellEditor, TableCellEditor, CellEditor, PopupMenuListener, EventListener, Localable
	{
		[LineNumberTable(new byte[] { 92, 136, 107, 140, 145, 139, 104, 109, 109, 141 })]
		public TypeCellEditor(TypeFactory factory, Ontology ontology)
		{
			typeEditor = new JComboBox();
			// Registering the editor as popup listener is what lets a choice in the list finish
			// the edit.
			typeEditor.addPopupMenuListener(this);
			types = Collections.synchronizedList(new ArrayList(0));
			formatter = new TextTypeFormatter();
			// Order matters: a type's combo index is its position in this sequence, with the basic
			// types first.
			addBasicTypes(factory);
			addTypesOf(ikvm.@internal.ClassLiteral<EnumerationType>.Value, ontology);
			addTypesOf(ikvm.@internal.ClassLiteral<ExtendedType>.Value, ontology);
			addTypesOf(ikvm.@internal.ClassLiteral<DataType>.Value, ontology);
		}

		
		// Adds eight types from the factory in a fixed order and returns true; a null factory adds
		// nothing and returns false.
		[LineNumberTable(new byte[] { 160, 111, 99, 108, 108, 108, 108, 108, 108, 108, 108, 162 })]
		public virtual bool addBasicTypes(TypeFactory factory)
		{
			bool result;
			if (factory != null)
			{
				addType(factory.buildAgentType());
				addType(factory.buildBooleanType());
				addType(factory.buildFloatType());
				addType(factory.buildIdentifierType());
				addType(factory.buildIntegerType());
				addType(factory.buildRoleType());
				addType(factory.buildStringType());
				addType(factory.buildTimeType());
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}


		// Copies the ontology types that are instances of clazz, sorts that copy by the types'
		// natural order and appends it. Returns true only when at least one type matched; a null
		// or empty ontology or a null clazz adds nothing.
		[LineNumberTable(new byte[] { 160, 140, 98, byte.MaxValue, 8, 70, 103, 103, 136, 104, 137, 111, 106, 233, 60, 232, 73, 143, 136, 98, 102, 104, 105, 51, 232, 70 })]
		public virtual bool addTypesOf(Class clazz, Ontology ontology)
		{
			bool added = false;
			if (ontology != null && ontology.getTypes() != null && !ontology.getTypes().isEmpty() && clazz != null)
			{
				List ontologyTypes = ontology.getTypes();
				ArrayList selectedTypes = new ArrayList(0);
				// The ontology's list is locked while it is read so that size and get see one
				// consistent state; the sort and the additions happen after the lock is released.
				Monitor.Enter(ontologyTypes);
				try
				{
					int count = ontologyTypes.size();
					for (int i = 0; i < count; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.Type type = (es.quatavan.welvinia.melbevan.common.model.Type) ontologyTypes.get(i);
						if (clazz.isInstance(type))
						{
							((List) selectedTypes).add(type);
						}
					}
				}
				finally
				{
					Monitor.Exit(ontologyTypes);
				}
				if (!((List) selectedTypes).isEmpty())
				{
					added = true;
					Collections.sort(selectedTypes);
					int selectedCount = ((List) selectedTypes).size();
					for (int i = 0; i < selectedCount; i++)
					{
						addType((es.quatavan.welvinia.melbevan.common.model.Type) ((List) selectedTypes).get(i));
					}
				}
			}
			return added;
		}


		// Keeps combo items and types aligned: a null type still takes a slot, shown as an empty
		// string, so later indexes do not shift.
		[LineNumberTable(new byte[] { 160, 90, 99, 185, 144, 141 })]
		public virtual void addType(es.quatavan.welvinia.melbevan.common.model.Type type)
		{
			if (type != null)
			{
				typeEditor.addItem(formatter.toText(type));
			}
			else
			{
				typeEditor.addItem("");
			}
			types.add(type);
		}


		// With no factory and no ontology, neither filling step adds anything, so the editor
		// starts with an empty list.
		[LineNumberTable(new byte[] { 81, 136 })]
		public TypeCellEditor() : this(null, null)
		{
		}

		
		// The reference check skips the same-object case, and equals then catches an equal but
		// distinct locale. Example: current null and new locale X gives getLocale() == null, so
		// the combo box and the formatter both take X; both null changes nothing.
		[LineNumberTable(new byte[] { 125, 255, 15, 69, 108, 172 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.util.MissingResourceException" })]
		public virtual void setLocale(Locale locale)
		{
			if (typeEditor.getLocale() != locale)
			{
				if (typeEditor.getLocale() == null || !typeEditor.getLocale().equals(locale))
				{
					typeEditor.setLocale(locale);
					formatter.setLocale(locale);
				}
			}
		}

		
		// The combo box holds the editor's locale; there is no separate field for it.
		[LineNumberTable(189)]
		public virtual Locale getLocale()
		{
			return typeEditor.getLocale();
		}

		
		// Returns the live list that the index lookup in getCellEditorValue reads.
		public virtual List getTypes()
		{
			return types;
		}


		// Selects by formatted text, so a type whose text equals an item selects that item; any
		// non-type value selects the empty text.
		[LineNumberTable(new byte[] { 160, 192, 104, 190, 144 })]
		public virtual java.awt.Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
		{
			if (value is es.quatavan.welvinia.melbevan.common.model.Type)
			{
				typeEditor.setSelectedItem(formatter.toText((es.quatavan.welvinia.melbevan.common.model.Type) value));
			}
			else
			{
				typeEditor.setSelectedItem("");
			}
			return typeEditor;
		}


		// The result is looked up by index; an index of -1 (nothing selected) gives null.
		[LineNumberTable(new byte[] { 160, 207, 108 })]
		public override object getCellEditorValue()
		{
			int selectedIndex = typeEditor.getSelectedIndex();
			if (selectedIndex < 0)
			{
				return null;
			}
			// Because addType appends to both lists at once, index 3 here is the fourth type
			// added, which is the identifier type when a factory was given.
			return this.types.get(selectedIndex);
		}


		// Cancelling the popup also stops editing rather than cancelling it, so the current
		// selection is still committed.
		[LineNumberTable(new byte[] { 160, 219, 135 })]
		public virtual void popupMenuCanceled(PopupMenuEvent @event)
		{
			stopCellEditing();
		}


		// Runs on every popup close, so picking an item ends the edit at once; stopCellEditing
		// notifies the table's listeners, which then read getCellEditorValue.
		[LineNumberTable(new byte[] { 160, 230, 135 })]
		public virtual void popupMenuWillBecomeInvisible(PopupMenuEvent @event)
		{
			stopCellEditing();
		}

		
		public virtual void popupMenuWillBecomeVisible(PopupMenuEvent @event)
		{
		}

		
		// These explicit interface members forward to the implementations inherited from
		// AbstractCellEditor.
		[HideFromJava]
		bool CellEditor.stopCellEditing()
		{
			return stopCellEditing();
		}

		
		[HideFromJava]
		void CellEditor.removeCellEditorListener(CellEditorListener a)
		{
			removeCellEditorListener(a);
		}

		
		[HideFromJava]
		void CellEditor.addCellEditorListener(CellEditorListener a)
		{
			addCellEditorListener(a);
		}

		
		[HideFromJava]
		void CellEditor.cancelCellEditing()
		{
			cancelCellEditing();
		}

		
		[HideFromJava]
		bool CellEditor.isCellEditable(EventObject a)
		{
			return isCellEditable(a);
		}

		
		[HideFromJava]
		bool CellEditor.shouldSelectCell(EventObject a)
		{
			return shouldSelectCell(a);
		}

		
		[HideFromJava]
		protected TypeCellEditor(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		
		
		// Component handed to the table; its items are the formatted texts.
		protected internal JComboBox typeEditor;

		
		// Synchronized list of types, index-aligned with the combo items; it may hold null.
		protected internal List types;

		
		// Makes the text shown and matched in the combo box; its locale follows setLocale.
		protected internal TextTypeFormatter formatter;
	}
}
