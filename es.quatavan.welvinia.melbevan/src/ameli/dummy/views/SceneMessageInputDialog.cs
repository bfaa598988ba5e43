/*
 * Shows a reusable dialog in which the user edits a table of scene messages, one row per message
 * with a particle, receiver name, receiver role and content, and returns the selected row's
 * message when OK is pressed. showDialog stores the scene, builds the components on first use,
 * installs one shared cell editor on every column, then reopens the dialog until a row is selected
 * or the dialog is dismissed. SceneMessagesTableModel holds the messages in a synchronized list
 * and maps the four columns onto each message and its receiver. ContentElementTableColumnEditor
 * hands out a text field, a combo box filled from the scene's players, or a button that opens a
 * FunctionInstanceInputDialog for the content. The add, remove and copy buttons act on the model
 * through actionPerformed, and all labels, titles and error texts come from the inherited
 * properties lookup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.@event;
using javax.swing.table;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	/// <summary>
	/// One instance keeps its dialog, table and editor between calls to showDialog, and its three
	/// row buttons report to this object's actionPerformed.
	/// </summary>
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	public class SceneMessageInputDialog : View, ActionListener, EventListener
	{
		// A single editor serves all four columns: it remembers which column is being edited, and
		// getCellEditorValue reads from the same widget that getTableCellEditorComponent handed
		// out for that column.
		[Serializable]
		[InnerClass(null, Modifiers.Protected)]
		[Implements(new string[]
		{
			"javax.swing.table.TableCellEditor",
			"java.awt.event.ActionListener"
		})]
		[SourceFile("SceneMessageInputDialog.java")]
		public class ContentElementTableColumnEditor : AbstractCellEditor, TableCellEditor, CellEditor, ActionListener, EventListener
		{
			// Cell value captured when editing starts; for the content column it is also the
			// result, and actionPerformed replaces it with whatever the function dialog returns.
			protected internal object editingValue;

			protected internal JButton button;

			protected internal FunctionInstanceInputDialog dialogEditor;

			protected internal JTextField textEditor;

			// One combo box serves both receiver columns; it is emptied and refilled each time
			// either column starts editing.
			protected internal JComboBox receiverEditor;

			// View column index of the current edit, -1 before any edit has started;
			// getCellEditorValue switches on it.
			protected internal int column;

			internal SceneMessageInputDialog owner;

			// Creates the text field on first use and registers this editor, so pressing Enter in
			// it reaches actionPerformed and ends the edit; later calls only reset its text.
			protected internal virtual Component getTextEditor(string value)
			{
				if (this.textEditor == null)
				{
					this.textEditor = new JTextField(value);
					this.textEditor.addActionListener(this);
				}
				else
				{
					this.textEditor.setText(value);
				}
				return this.textEditor;
			}

			// Refills the combo box with a sorted, de-duplicated set: the all-names identifier
			// from properties, the cell's current name (so it is listed even when no player has
			// it) and every non-null player name in the scene. The combo stays editable, so a name
			// outside this list can still be typed.
			protected internal virtual Component getReceiverNameEditor(string name)
			{
				if (this.receiverEditor == null)
				{
					this.receiverEditor = new JComboBox();
					this.receiverEditor.setEditable(true);
					this.receiverEditor.addActionListener(this);
				}
				else
				{
					this.receiverEditor.removeAllItems();
				}
				TreeSet treeSet = new TreeSet();
				((Set)treeSet).add(this.owner.properties.getValue("ALL_NAME_IDENTIFIER"));
				if (name != null)
				{
					((Set)treeSet).add(name);
				}
				if (this.owner.scene != null)
				{
					java.util.List players = this.owner.scene.getPlayers();
					// Holds the players list's lock while reading, so size and get see one
					// consistent list.
					global::System.Threading.Monitor.Enter(@players);
					try
					{
						int count = players.size();
						for (int i = 0; i < count; i++)
						{
							AgentAttribute agentAttribute = (AgentAttribute)players.get(i);
							if (agentAttribute.getName() != null)
							{
								((Set)treeSet).add(agentAttribute.getName());
							}
						}
					}
					finally
					{
						global::System.Threading.Monitor.Exit(@players);
					}
				}
				Iterator iterator = ((Set)treeSet).iterator();
				while (iterator.hasNext())
				{
					this.receiverEditor.addItem(iterator.next());
				}
				// A TreeSet in natural order does not accept null, so the empty choice is appended
				// after the sorted items; it lets the user clear the receiver name.
				this.receiverEditor.addItem(null);
				this.receiverEditor.setSelectedItem(name);
				return this.receiverEditor;
			}

			// Same steps as the name editor, but collects the all-roles identifier, the current
			// role and each player's non-null role into the same shared combo box.
			protected internal virtual Component getReceiverRoleEditor(string role)
			{
				if (this.receiverEditor == null)
				{
					this.receiverEditor = new JComboBox();
					this.receiverEditor.setEditable(true);
					this.receiverEditor.addActionListener(this);
				}
				else
				{
					this.receiverEditor.removeAllItems();
				}
				TreeSet treeSet = new TreeSet();
				((Set)treeSet).add(this.owner.properties.getValue("ALL_ROLE_IDENTIFIER"));
				if (role != null)
				{
					((Set)treeSet).add(role);
				}
				if (this.owner.scene != null)
				{
					java.util.List players = this.owner.scene.getPlayers();
					global::System.Threading.Monitor.Enter(@players);
					try
					{
						int count = players.size();
						for (int i = 0; i < count; i++)
						{
							AgentAttribute agentAttribute = (AgentAttribute)players.get(i);
							if (agentAttribute.getRole() != null)
							{
								((Set)treeSet).add(agentAttribute.getRole());
							}
						}
					}
					finally
					{
						global::System.Threading.Monitor.Exit(@players);
					}
				}
				Iterator iterator = ((Set)treeSet).iterator();
				while (iterator.hasNext())
				{
					this.receiverEditor.addItem(iterator.next());
				}
				this.receiverEditor.addItem(null);
				this.receiverEditor.setSelectedItem(role);
				return this.receiverEditor;
			}

			// Shows the content as a button labelled with the value's toString, or with no text
			// when the value is null; a click is handled in actionPerformed.
			protected internal virtual Component getDialogEditor(object function)
			{
				if (this.button == null)
				{
					this.button = new JButton();
					this.button.addActionListener(this);
				}
				if (function != null)
				{
					this.button.setText(java.lang.Object.instancehelper_toString(function));
				}
				else
				{
					this.button.setText(null);
				}
				return this.button;
			}

			// Public so the dialog can end an open edit from outside; the table, as a listener,
			// then reads getCellEditorValue and writes it into the model.
			[LineNumberTable(1117)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void fireEditingStopped()
			{
				base.fireEditingStopped();
			}

			// Starts with no widgets and column -1; each widget is built on demand by its
			// get...Editor method.
			[LineNumberTable(new byte[]
			{
				162,
				211,
				143,
				103,
				103,
				103,
				103,
				103,
				135
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ContentElementTableColumnEditor(SceneMessageInputDialog smid)
			{
				this.owner = smid;
				this.editingValue = null;
				this.button = null;
				this.dialogEditor = null;
				this.textEditor = null;
				this.receiverEditor = null;
				this.column = -1;
			}

			// Records the value and column first, because getCellEditorValue and actionPerformed
			// rely on them, then returns the widget for that column. Columns 0 to 2 cast the value
			// to string; any column past 3 throws an IllegalArgumentException whose message comes
			// from properties.
			[LineNumberTable(new byte[]
			{
				163,
				140,
				103,
				136,
				153,
				175,
				175,
				175,
				170
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
			{
				this.editingValue = value;
				this.column = column;
				Component result;
				switch (column)
				{
				case 0:
					result = this.getTextEditor((string)value);
					break;
				case 1:
					result = this.getReceiverNameEditor((string)value);
					break;
				case 2:
					result = this.getReceiverRoleEditor((string)value);
					break;
				case 3:
					result = this.getDialogEditor(value);
					break;
				default:
				{
					IllegalArgumentException ex = new IllegalArgumentException(this.owner.properties.getValue("UNEXPECTED_GET_COLUMN_CELL_EDITOR", new object[]
					{
						value,
						new Integer(row),
						new Integer(column)
					}));
					throw ex;
				}
				}
				return result;
			}

			// Columns 1 and 2 both read the shared combo's selected item, which may be a typed
			// string or the null entry; the content column and any other index return
			// editingValue.
			[LineNumberTable(new byte[]
			{
				163,
				173,
				157,
				174,
				174,
				174,
				167
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object getCellEditorValue()
			{
				object result;
				switch (this.column)
				{
				case 0:
					result = this.textEditor.getText();
					break;
				case 1:
					result = this.receiverEditor.getSelectedItem();
					break;
				case 2:
					result = this.receiverEditor.getSelectedItem();
					break;
				case 3:
					result = this.editingValue;
					break;
				default:
					result = this.editingValue;
					break;
				}
				return result;
			}

			// Handles events from all three widgets. Only the button opens the function dialog,
			// which is created once, reused, and parented on the outer JDialog. Every event,
			// including Enter in the text field or a combo selection, then ends the edit so the
			// table stores getCellEditorValue.
			[LineNumberTable(new byte[]
			{
				163,
				202,
				145,
				136,
				171,
				141,
				255,
				5,
				69,
				102,
				125,
				137,
				231,
				70,
				134
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void actionPerformed(ActionEvent @event)
			{
				if (@event.getSource() == this.button)
				{
					if (this.dialogEditor == null)
					{
						this.dialogEditor = new FunctionInstanceInputDialog();
					}
					// An existing FunctionInstance is passed in for editing; otherwise a fresh
					// FunctionInstanceImpl is offered, and if that same object comes back the cell
					// is set to null.
					if (this.editingValue is FunctionInstance)
					{
						this.editingValue = this.dialogEditor.showDialog(this.owner.dialog, this.editingValue);
					}
					else
					{
						FunctionInstanceImpl functionInstanceImpl = new FunctionInstanceImpl();
						this.editingValue = this.dialogEditor.showDialog(this.owner.dialog, functionInstanceImpl);
						if (this.editingValue == functionInstanceImpl)
						{
							this.editingValue = null;
						}
					}
				}
				this.fireEditingStopped();
			}

			// These explicit CellEditor members forward to the inherited AbstractCellEditor
			// implementations.
			[HideFromJava]
			bool CellEditor.stopCellEditing()
			{
				return this.stopCellEditing();
			}

			[HideFromJava]
			void CellEditor.removeCellEditorListener(CellEditorListener listener)
			{
				this.removeCellEditorListener(listener);
			}

			[HideFromJava]
			void CellEditor.addCellEditorListener(CellEditorListener listener)
			{
				this.addCellEditorListener(listener);
			}

			[HideFromJava]
			void CellEditor.cancelCellEditing()
			{
				this.cancelCellEditing();
			}

			[HideFromJava]
			bool CellEditor.isCellEditable(EventObject anEvent)
			{
				return this.isCellEditable(anEvent);
			}

			[HideFromJava]
			bool CellEditor.shouldSelectCell(EventObject anEvent)
			{
				return this.shouldSelectCell(anEvent);
			}

			[HideFromJava]
			protected ContentElementTableColumnEditor(SerializationInfo info, StreamingContext context) : base(info, context)
			{
			}
		}

		// Table model over the message list: one row per message and four fixed columns, particle,
		// receiver name, receiver role and content.
		[Serializable]
		[InnerClass(null, Modifiers.Protected)]
		[SourceFile("SceneMessageInputDialog.java")]
		public class SceneMessagesTableModel : AbstractTableModel
		{
			/// <summary>
			/// Synchronized list behind the rows; a row index equals its list index, and showDialog
			/// reads this list directly to return the chosen message.
			/// </summary>
			protected internal java.util.List messages;

			internal SceneMessageInputDialog owner;

			/// <summary>
			/// Clears the message's sender, then appends it only if the list holds no equal
			/// message; null is ignored. With three rows, a new message lands at index 3 and only
			/// that row is announced to the table.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				162,
				141,
				131,
				103,
				142,
				109,
				110,
				200
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void add(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
			{
				if (message != null)
				{
					message.setSender(null);
					if (!this.messages.contains(message))
					{
						this.messages.add(message);
						int row = this.messages.size() - 1;
						this.fireTableRowsInserted(row, row);
					}
				}
			}

			/// <summary>
			/// The list is wrapped by Collections.synchronizedList, so each single call on it is
			/// synchronized.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				161,
				109,
				143,
				145
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public SceneMessagesTableModel(SceneMessageInputDialog smid)
			{
				this.owner = smid;
				this.messages = Collections.synchronizedList(new ArrayList(0));
			}

			/// <summary>
			/// Appends a blank message and fires an insert for its index, size minus one.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				162,
				85,
				113,
				110,
				136
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void addRow()
			{
				this.messages.add(new es.quatavan.welvinia.melbevan.ameli.content.SceneMessage());
				int row = this.messages.size() - 1;
				this.fireTableRowsInserted(row, row);
			}

			/// <summary>
			/// Removes by index, so row must be in range or the list throws; the deletion event
			/// then lets the table drop that row.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				162,
				101,
				109,
				136
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void removeRow(int row)
			{
				this.messages.remove(row);
				this.fireTableRowsDeleted(row, row);
			}

			/// <summary>
			/// Appends a new message with the same particle and content and a new receiver object
			/// built from the original's by the AgentAttribute constructor; the sender is not
			/// carried over. The parameter is reused to hold the new row's index.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				162,
				117,
				114,
				102,
				108,
				104,
				209,
				172,
				109,
				111,
				136
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void copyRow(int row)
			{
				es.quatavan.welvinia.melbevan.ameli.content.SceneMessage sceneMessage = (es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)this.messages.get(row);
				es.quatavan.welvinia.melbevan.ameli.content.SceneMessage sceneMessage2 = new es.quatavan.welvinia.melbevan.ameli.content.SceneMessage();
				sceneMessage2.setParticle(sceneMessage.getParticle());
				if (sceneMessage.getReceiver() != null)
				{
					sceneMessage2.setReceiver(new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(sceneMessage.getReceiver()));
				}
				sceneMessage2.setContent(sceneMessage.getContent());
				this.messages.add(sceneMessage2);
				row = this.messages.size() - 1;
				this.fireTableRowsInserted(row, row);
			}

			/// <summary>
			/// Creates a receiver when the message has none, sets its name and refreshes column 1.
			/// When a scene is present and the name is not null, the first player with an equal
			/// name supplies the role and column 2 is refreshed, so choosing a player's name fills
			/// in that player's role. With no match the role is left as it was.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				161,
				209,
				103,
				99,
				102,
				135,
				103,
				136,
				118,
				113,
				136,
				103,
				136,
				111,
				111,
				109,
				104,
				226,
				58,
				232,
				75,
				207
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal virtual void setReceiverName(string name, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, int index)
			{
				es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = message.getReceiver();
				if (agentAttribute == null)
				{
					agentAttribute = new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute();
					message.setReceiver(agentAttribute);
				}
				agentAttribute.setName(name);
				this.fireTableCellUpdated(index, 1);
				if (this.owner.scene != null && name != null)
				{
					java.util.List players = this.owner.scene.getPlayers();
					global::System.Threading.Monitor.Enter(@players);
					try
					{
						int count = players.size();
						for (int i = 0; i < count; i++)
						{
							es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute2 = (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)players.get(i);
							if (java.lang.String.instancehelper_equals(name, agentAttribute2.getName()))
							{
								agentAttribute.setRole(agentAttribute2.getRole());
								this.fireTableCellUpdated(index, 2);
								break;
							}
						}
					}
					finally
					{
						global::System.Threading.Monitor.Exit(@players);
					}
				}
			}

			[LineNumberTable(493)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int getRowCount()
			{
				return this.messages.size();
			}

			public override int getColumnCount()
			{
				return 4;
			}

			/// <summary>
			/// Every cell is editable; all columns share the one editor installed by
			/// setUpTableEditor.
			/// </summary>
			public override bool isCellEditable(int row, int column)
			{
				return true;
			}

			/// <summary>
			/// Name and role are read from the receiver and are null when the message has none; an
			/// index outside 0 to 3 throws with a message from properties.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				161,
				156,
				114,
				216,
				201,
				103,
				99,
				162,
				233,
				69,
				103,
				99,
				162,
				233,
				69,
				169
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object getValueAt(int row, int column)
			{
				es.quatavan.welvinia.melbevan.ameli.content.SceneMessage sceneMessage = (es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)this.messages.get(row);
				object result;
				switch (column)
				{
				case 0:
					result = sceneMessage.getParticle();
					break;
				case 1:
				{
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver = sceneMessage.getReceiver();
					if (receiver == null)
					{
						result = null;
						return result;
					}
					result = receiver.getName();
					break;
				}
				case 2:
				{
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver = sceneMessage.getReceiver();
					if (receiver == null)
					{
						result = null;
						return result;
					}
					result = receiver.getRole();
					break;
				}
				case 3:
					result = sceneMessage.getContent();
					break;
				default:
				{
					IllegalArgumentException ex = new IllegalArgumentException(this.owner.properties.getValue("UNEXPECTED_COLUMN_TO_GET_VALUE", new object[]
					{
						new Integer(row),
						new Integer(column)
					}));
					throw ex;
				}
				}
				return result;
			}

			/// <summary>
			/// Each branch writes into the message and fires an update for the changed cell. The
			/// name column goes through setReceiverName so it can also fill the role, while the
			/// role column creates a receiver on demand and sets only the role.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				162,
				0,
				114,
				219,
				108,
				104,
				197,
				110,
				197,
				103,
				99,
				102,
				135,
				108,
				104,
				194,
				103,
				104,
				162,
				255,
				29,
				73
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void setValueAt(object value, int row, int column)
			{
				es.quatavan.welvinia.melbevan.ameli.content.SceneMessage sceneMessage = (es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)this.messages.get(row);
				switch (column)
				{
				case 0:
					sceneMessage.setParticle((string)value);
					this.fireTableCellUpdated(row, 0);
					break;
				case 1:
					this.setReceiverName((string)value, sceneMessage, row);
					break;
				case 2:
				{
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = sceneMessage.getReceiver();
					if (agentAttribute == null)
					{
						agentAttribute = new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute();
						sceneMessage.setReceiver(agentAttribute);
					}
					agentAttribute.setRole((string)value);
					this.fireTableCellUpdated(row, 2);
					break;
				}
				case 3:
					sceneMessage.setContent(value);
					this.fireTableCellUpdated(row, 3);
					break;
				default:
				{
					IllegalArgumentException ex = new IllegalArgumentException(this.owner.properties.getValue("UNEXPECTED_COLUMN_TO_SET_VALUE", new object[]
					{
						value,
						new Integer(row),
						new Integer(column)
					}));
					throw ex;
				}
				}
			}

			/// <summary>
			/// Headers are looked up in properties on each call, so the structure change fired in
			/// updateProperties makes the table show the current texts.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				162,
				55,
				184,
				184,
				184,
				184,
				184
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string getColumnName(int column)
			{
				switch (column)
				{
				case 0:
					return this.owner.properties.getValue("TABLE_PARTICLE_COLUMN_NAME");
				case 1:
					return this.owner.properties.getValue("TABLE_RECEIVER_NAME_COLUMN_NAME");
				case 2:
					return this.owner.properties.getValue("TABLE_RECEIVER_ROLE_COLUMN_NAME");
				case 3:
					return this.owner.properties.getValue("TABLE_CONTENT_COLUMN_NAME");
				default:
				{
					IllegalArgumentException ex = new IllegalArgumentException(this.owner.properties.getValue("UNEXPECTED_COLUMN_TO_GET_NAME", new object[]
					{
						new Integer(column)
					}));
					throw ex;
				}
				}
			}

			[HideFromJava]
			protected SceneMessagesTableModel(SerializationInfo info, StreamingContext context) : base(info, context)
			{
			}
		}

		// Built once by buildComponents and reused by later calls to showDialog; null means the
		// components are not yet built.
		protected internal JDialog dialog;

		protected internal JOptionPane optionPane;

		protected internal JTable table;

		protected internal SceneMessageInputDialog.ContentElementTableColumnEditor tableEditor;

		protected internal JButton addRow;

		protected internal JButton removeRow;

		protected internal JButton copyRow;

		// Scene from the latest showDialog call; the editor and model read its players, and skip
		// that step when it is null.
		protected internal SceneStatus scene;

		// Leaves every component null so that showDialog builds them on first use.
		[LineNumberTable(new byte[]
		{
			116,
			136,
			103,
			103,
			103,
			103,
			103,
			103,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneMessageInputDialog()
		{
			this.dialog = null;
			this.optionPane = null;
			this.table = null;
			this.tableEditor = null;
			this.addRow = null;
			this.removeRow = null;
			this.copyRow = null;
		}

		// Creates the option pane around a grid-bag panel, its dialog, the table with a new model,
		// the three buttons wired to actionPerformed and the shared editor, then lays them out and
		// applies texts. gridy starts at -1 because setLayout increments it before placing the
		// table, which puts the table on row 0.
		[LineNumberTable(new byte[]
		{
			160,
			77,
			102,
			103,
			175,
			119,
			172,
			118,
			183,
			107,
			140,
			107,
			140,
			107,
			172,
			172,
			102,
			103,
			111,
			103,
			135,
			169,
			134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildComponents()
		{
			GridBagLayout gridBagLayout = new GridBagLayout();
			JPanel panel = new JPanel(gridBagLayout);
			this.optionPane = new JOptionPane(panel, -1, 2, null);
			this.dialog = this.optionPane.createDialog(null, "");
			this.dialog.setResizable(true);
			this.table = new JTable(new SceneMessageInputDialog.SceneMessagesTableModel(this));
			this.table.setPreferredScrollableViewportSize(new Dimension(500, 100));
			this.addRow = new JButton();
			this.addRow.addActionListener(this);
			this.removeRow = new JButton();
			this.removeRow.addActionListener(this);
			this.copyRow = new JButton();
			this.copyRow.addActionListener(this);
			this.tableEditor = new SceneMessageInputDialog.ContentElementTableColumnEditor(this);
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.fill = 2;
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = -1;
			this.setLayout(panel, gridBagLayout, gridBagConstraints);
			this.updateProperties();
		}

		// Queues the work on the Swing event thread through SwingUtilities.invokeLater, so it may
		// be called from other threads; SceneMessageUpdater runs later, not before this returns.
		[LineNumberTable(new byte[]
		{
			161,
			67,
			232,
			72,
			134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void updateTable(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
		{
			SceneMessageUpdater updater = new SceneMessageUpdater(this, message);
			SwingUtilities.invokeLater(updater);
		}

		// Builds the components only on the first call, then reuses them.
		[LineNumberTable(new byte[]
		{
			160,
			191,
			167,
			104,
			198,
			102,
			108,
			139,
			194,
			172,
			139,
			108,
			108,
			209,
			130,
			132,
			255,
			13,
			73,
			135,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.ameli.content.SceneMessage showDialog(Component parent, SceneStatus scene)
		{
			this.scene = scene;
			if (this.dialog == null)
			{
				this.buildComponents();
			}
			// Editors are set on every call, after buildComponents, because the structure change
			// fired in updateProperties lets the table rebuild its columns, which drops editors
			// set on the earlier columns.
			this.setUpTableEditor();
			this.dialog.setLocationRelativeTo(parent);
			this.dialog.pack();
			int selectedRow;
			object value;
			do
			{
				// The dialog from createDialog is modal, so this blocks until it closes; stopping
				// the editor afterwards commits any cell still being edited before the selection
				// is read.
				this.dialog.setVisible(true);
				this.tableEditor.fireEditingStopped();
				selectedRow = this.table.getSelectedRow();
				value = this.optionPane.getValue();
				// A null value means the window was closed, and any value other than 0,
				// JOptionPane's OK option, counts as cancel; both return null. With OK but no
				// selected row an error is shown and the loop reopens the dialog.
				if (value == null)
				{
					return null;
				}
				if (((Integer)value).intValue() != 0)
				{
					return null;
				}
				if (selectedRow < 0)
				{
					JOptionPane.showMessageDialog(this.table, this.properties.getValue("UNSELECTED_MESSAGE"), this.properties.getValue("UNSELECTED_MESSAGE_DIALOG_TITLE"), JOptionPane.ERROR_MESSAGE);
				}
			}
			while (selectedRow < 0);
			// Returns the model's own message object at the selected row index.
			SceneMessageInputDialog.SceneMessagesTableModel sceneMessagesTableModel = (SceneMessageInputDialog.SceneMessagesTableModel)this.table.getModel();
			return (es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)sceneMessagesTableModel.messages.get(selectedRow);
		}

		// Puts the scrolled table in a cell 5 wide and 3 high at column 0 and the buttons in
		// column 5 on the next three rows. Starting from gridy -1, the table covers rows 0 to 2
		// and the buttons sit on rows 0, 1 and 2.
		[LineNumberTable(new byte[]
		{
			160,
			130,
			103,
			110,
			103,
			103,
			113,
			104,
			168,
			110,
			103,
			103,
			109,
			173,
			110,
			109,
			173,
			110,
			109,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void setLayout(JPanel panel, GridBagLayout layout, GridBagConstraints constraints)
		{
			constraints.gridx = 0;
			constraints.gridy++;
			constraints.gridwidth = 5;
			constraints.gridheight = 3;
			JScrollPane jScrollPane = new JScrollPane(this.table);
			layout.setConstraints(jScrollPane, constraints);
			panel.add(jScrollPane);
			constraints.gridx += 5;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(this.addRow, constraints);
			panel.add(this.addRow);
			constraints.gridy++;
			layout.setConstraints(this.removeRow, constraints);
			panel.add(this.removeRow);
			constraints.gridy++;
			layout.setConstraints(this.copyRow, constraints);
			panel.add(this.copyRow);
		}

		// Applies texts from properties to the title, column headers and buttons; buildComponents
		// must have run first, since this uses the dialog, table and buttons.
		[LineNumberTable(new byte[]
		{
			160,
			246,
			187,
			145,
			166,
			123,
			155,
			123,
			155,
			123,
			155
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void updateProperties()
		{
			this.dialog.setTitle(this.properties.getValue("DIALOG_TITLE"));
			SceneMessageInputDialog.SceneMessagesTableModel sceneMessagesTableModel = (SceneMessageInputDialog.SceneMessagesTableModel)this.table.getModel();
			sceneMessagesTableModel.fireTableStructureChanged();
			this.addRow.setText(this.properties.getValue("ADD_ROW_TEXT"));
			this.addRow.setToolTipText(this.properties.getValue("ADD_ROW_HELP"));
			this.removeRow.setText(this.properties.getValue("REMOVE_ROW_TEXT"));
			this.removeRow.setToolTipText(this.properties.getValue("REMOVE_ROW_HELP"));
			this.copyRow.setText(this.properties.getValue("COPY_ROW_TEXT"));
			this.copyRow.setToolTipText(this.properties.getValue("COPY_ROW_HELP"));
		}

		// Installs the single shared editor on every current column of the table.
		[LineNumberTable(new byte[]
		{
			160,
			162,
			108,
			103,
			134,
			104,
			236,
			61,
			230,
			71
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void setUpTableEditor()
		{
			TableColumnModel columnModel = this.table.getColumnModel();
			int columnCount = columnModel.getColumnCount();
			for (int i = 0; i < columnCount; i++)
			{
				TableColumn column = columnModel.getColumn(i);
				column.setCellEditor(this.tableEditor);
			}
		}

		// Add needs no selection and appends a blank row. Remove and copy need a selected row, or
		// an error message is shown instead.
		[LineNumberTable(new byte[]
		{
			161,
			22,
			142,
			145,
			134,
			223,
			5,
			108,
			132,
			255,
			15,
			73,
			107,
			177,
			142,
			169,
			231,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void actionPerformed(ActionEvent @event)
		{
			if (@event.getSource() == this.addRow)
			{
				SceneMessageInputDialog.SceneMessagesTableModel sceneMessagesTableModel = (SceneMessageInputDialog.SceneMessagesTableModel)this.table.getModel();
				sceneMessagesTableModel.addRow();
			}
			else
			{
				if (@event.getSource() == this.removeRow || @event.getSource() == this.copyRow)
				{
					int selectedRow = this.table.getSelectedRow();
					if (selectedRow == -1)
					{
						JOptionPane.showMessageDialog(this.table, this.properties.getValue("UNSELECTED_ROW_MESSAGE"), this.properties.getValue("UNSELECTED_ROW_DIALOG_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
					else
					{
						// The open edit is stopped first so its value is written into the row it
						// belongs to before rows shift or the row is copied.
						this.tableEditor.fireEditingStopped();
						SceneMessageInputDialog.SceneMessagesTableModel sceneMessagesTableModel = (SceneMessageInputDialog.SceneMessagesTableModel)this.table.getModel();
						if (@event.getSource() == this.removeRow)
						{
							sceneMessagesTableModel.removeRow(selectedRow);
						}
						else
						{
							sceneMessagesTableModel.copyRow(selectedRow);
						}
					}
				}
			}
		}
	}
}
