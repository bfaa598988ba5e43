/*
 * Presents a scene arc's actions as a four-column editable table, reading and writing each row
 * through the controller's action at that row index. Each column has its own cell editor, created
 * in the constructor and also used to build that column's display text. A write compares the new
 * value with the current one and only on a real change updates the action and calls
 * fireArcModified. Adding, removing, moving and sorting rows is handed to the controller, and most
 * reads give null or zero when there is no controller.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing;
using javax.swing.table;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	public class SceneArcEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		/// <summary>
		/// Column indices used by getColumnEditor, getCellValue, setCellValue and getCellText; the
		/// name column is index 0.
		/// </summary>
		public new const int ACTION_NAME_COLUMN = 0;
		public new const int CONSTRAINTS_COLUMN = 1;
		public new const int ACTION_CONTENT_COLUMN = 2;
		public new const int ACTIONS_COLUMN   = 3;
		protected internal SceneArcController controller;
		protected internal ConstraintsCellEditor constraintsCellEditor;
		protected internal SceneArcActionContentCellEditor arcActionContentCellEditor;
		protected internal ActionsCellEditor actionsCellEditor;
		public SceneArcEditorPanelModel(SceneArcController controller) : base()
		{
			properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
			this.controller                = controller;
			constraintsCellEditor          = new ConstraintsCellEditor();
			// Only the content editor gets the controller; the other two editors are built without
			// it.
			arcActionContentCellEditor     = new SceneArcActionContentCellEditor(this.controller);
			actionsCellEditor              = new ActionsCellEditor();
		}
		/// <summary>
		/// The type of value depends on the action: a string timeout expression for
		/// SceneTimeOutAction, an IllocutionPattern for SceneMessageAction. Any other kind of
		/// action is ignored, and a value of the wrong type throws at the cast.
		/// </summary>
		protected internal virtual void  setSceneArcActionContent(SceneArcAction action, object value)
		{
			if(action is SceneTimeOutAction)
			{
				SceneTimeOutAction timeOutAction = (SceneTimeOutAction)action;
				string original = timeOutAction.getTimeOutExpression();
				string timeOutExpression = (string)value;
				// The reference test skips the same object, including both null. Equals then
				// catches an equal value in a different instance, so "5" over "5" fires nothing. A
				// null new value over a non-null original counts as a change.
				if(timeOutExpression != (object)original)
				{
					if(timeOutExpression == null || !timeOutExpression.Equals(original))
					{
						timeOutAction.setTimeOutExpression(timeOutExpression);
						controller.fireArcModified();
					}
				}
			}
			else if(action is SceneMessageAction)
			{
				SceneMessageAction messageAction = (SceneMessageAction)action;
				IllocutionPattern pattern  = messageAction.getMessagePattern();
				IllocutionPattern newPattern    = (IllocutionPattern)value;
				if(newPattern != pattern)
				{
					if(newPattern == null || !newPattern.Equals(pattern))
					{
						messageAction.setMessagePattern(newPattern);
						controller.fireArcModified();
					}
				}
			}
		}
		/// <summary>
		/// The base is updated first, then all three editors, so their texts follow the same
		/// locale.
		/// </summary>
		public override void  setLocale(java.util.Locale locale)
		{
			base.setLocale(locale);
			constraintsCellEditor.setLocale(locale);
			arcActionContentCellEditor.setLocale(locale);
			actionsCellEditor.setLocale(locale);
		}
		public override string getName()
		{
			if(controller != null)
				return controller.getName();
			return null;
		}
		public override void  setName(string name)
		{
			controller.setName(name);
		}
		public override int getRowCount()
		{
			if(controller != null)
				return controller.getSceneArcActionsCount();
			return 0;
		}
		public override TableCellEditor getColumnEditor(int column)
		{
			switch(column)
			{
				
				case CONSTRAINTS_COLUMN: 
					return constraintsCellEditor;
				
				case ACTION_CONTENT_COLUMN: 
					return arcActionContentCellEditor;
				
				case ACTIONS_COLUMN: 
					return actionsCellEditor;
				
				default: 
					// The name column, and any index not listed, uses the base class's editor.
					return base.getColumnEditor(column);
				
			}
		}
		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			return true;
		}
		/// <summary>
		/// Returns the raw objects that setCellValue takes back: the name string, the constraints
		/// list, the content (string, IllocutionPattern or null) and the actions list.
		/// </summary>
		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			if(controller != null)
			{
				SceneArcAction element = controller.getSceneArcAction(row);
				switch(column)
				{
					
					case ACTION_NAME_COLUMN: 
						return element.getName();
					
					case CONSTRAINTS_COLUMN: 
						return element.getConstraints();
					
					case ACTION_CONTENT_COLUMN: 
						if(element is SceneTimeOutAction)
						{
							SceneTimeOutAction timeOutAction = (SceneTimeOutAction)element;
							return timeOutAction.getTimeOutExpression();
						}
						if(element is SceneMessageAction)
						{
							SceneMessageAction messageAction = (SceneMessageAction)element;
							return messageAction.getMessagePattern();
						}
						return null;
					
					case ACTIONS_COLUMN: 
						return element.getActions();
					
					default: 
						return null;
					
				}
			}
			return null;
		}
		public override void  setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			SceneArcAction element = controller.getSceneArcAction(row);
			switch(column)
			{
				
				case ACTION_NAME_COLUMN: 
					string original = element.getName();
					string name     = (string)value;
					if(name != (object)original)
					{
						if(name == null || !name.Equals(original))
						{
							element.setName(name);
							controller.fireArcModified();
						}
					}
					break;
				
				case CONSTRAINTS_COLUMN: 
					java.util.List elementConstraints = element.getConstraints();
					java.util.List newConstraints     = (java.util.List)value;
					if(newConstraints != elementConstraints)
					{
						// The action's own list is cleared and refilled in place rather than
						// replaced, so anything holding that list sees the new contents. A null
						// value leaves it empty.
						if(newConstraints == null || !newConstraints.Equals(elementConstraints))
						{
							elementConstraints.clear();
							if(newConstraints != null)
								elementConstraints.addAll(newConstraints);
							controller.fireArcModified();
						}
					}
					break;
				
				case ACTION_CONTENT_COLUMN: 
					setSceneArcActionContent(element, value);
					break;
				
				case ACTIONS_COLUMN: 
					java.util.List actions     = element.getActions();
					java.util.List elementActions = (java.util.List)value;
					if(elementActions != actions)
					{
						if(elementActions == null || !elementActions.Equals(actions))
						{
							actions.clear();
							if(elementActions != null)
								actions.addAll(elementActions);
							controller.fireArcModified();
						}
					}
					break;
				
			}
		}
		/// <summary>
		/// Only the row is checked, so an unknown column reaches the default case and gives null.
		/// The list columns are turned into HTML text by their own editors.
		/// </summary>
		public override string getCellText(int row, int column)
		{
			checkRow(row);
			if(controller != null)
			{
				SceneArcAction element = controller.getSceneArcAction(row);
				switch(column)
				{
					
					case ACTION_NAME_COLUMN: 
						return element.getName();
					
					case CONSTRAINTS_COLUMN: 
						return constraintsCellEditor.formatConstraintsInHTML(element.getConstraints());
					
					case ACTION_CONTENT_COLUMN: 
						return arcActionContentCellEditor.formatSceneArcActionContent(element);
					
					case ACTIONS_COLUMN: 
						return actionsCellEditor.formatActionsInHTML(element.getActions());
					
					default: 
						return null;
					
				}
			}
			return null;
		}
		public override void addRow()
		{
			if(controller != null)
			{
				// The order of options matters: index 0 adds a message action, 1 a timeout action
				// and 2 a message action built from a scheme.
				string[] options = new string[]{properties.getValue("SCENE_MESSAGE_ACTION_TEXT"), properties.getValue("SCENE_TIME_OUT_ACTION_TEXT"), properties.getValue("ILLOCUTION_SCHEME_ACTION_TEXT")};
				// Cancelling returns null, which matches no option, so nothing is added.
				string @option = (string) JOptionPane.showInputDialog(null, properties.getValue("ADD_SCENE_ARC_ACTION_MESSAGE"), properties.getValue("ADD_SCENE_ARC_ACTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, options, options[0]);
				if(options[0].Equals(@option))
				{
                    controller.addNewSceneMessageAction();
				}
				else if(options[1].Equals(@option))
				{
                    controller.addNewSceneTimeOutAction();
				}
				else if(options[2].Equals(@option))
				{
					// The scheme editor opens with null. Only a non-null result creates the
					// action, and the returned scheme becomes its message pattern, so closing the
					// editor without a scheme adds no row.
					IllocutionScheme scheme = arcActionContentCellEditor.showMessageSchemeEditor(null);
					if(scheme != null)
					{
						SceneMessageAction sceneArcAction = controller.addNewSceneMessageAction();
						sceneArcAction.setMessagePattern(scheme);
					}
				}
			}
		}
		public override void removeRow(int row)
		{
			checkRow(row);
			if(controller != null)
				controller.removeSceneArcAction(row);
		}
		/// <summary>
		/// Both indices are validated before the controller moves the action.
		/// </summary>
		public override void  moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			if(controller != null)
				controller.moveSceneArcAction(sourceRow, targetRow);
		}
		public override void  sortRows()
		{
			if(controller != null)
				controller.sortSceneArcActions();
		}
	}
}
