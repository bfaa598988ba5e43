/*
 * A non-editable combo box listing three scene IO action codes, boxed as java.lang.Byte values 1,
 * 2 and 3, with a SceneIOActionTypeListCellRenderer drawing their text. The renderer installed in
 * the constructor is also used by setLocale and formatSceneIOActionType, which cast getRenderer()
 * back to that type, so it must stay in place. Selection works on the codes: the getter unboxes
 * the selected Number and the setters box a code and select the equal item.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.awt;
using java.lang;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.common.model.gui
{
	[Serializable]
	public class SceneIOActionTypeComboBox : JComboBox
	{


		[LineNumberTable(new byte[] { 75, 108, 108, 140 })]
		public virtual void addAllSceneIOActionTypes()
		{
			addItem(new java.lang.Byte(1));
			addItem(new java.lang.Byte(2));
			addItem(new java.lang.Byte(3));
		}

		
		[LineNumberTable(new byte[] { 38, 136, 103, 107, 134 })]
		public SceneIOActionTypeComboBox()
		{
			setEditable(false);
			setRenderer(new SceneIOActionTypeListCellRenderer());
			addAllSceneIOActionTypes();
		}


		[LineNumberTable(new byte[] { 58, 103, 140, 135 })]
		public override void setLocale(Locale locale)
		{
			// The renderer keeps its own locale, so it is updated along with the combo box.
			base.setLocale(locale);
			SceneIOActionTypeListCellRenderer sceneIOActionTypeListCellRenderer = (SceneIOActionTypeListCellRenderer) (object) getRenderer();
			sceneIOActionTypeListCellRenderer.setLocale(locale);
		}


		[LineNumberTable(new byte[] { 89, 103, 136, 103, 202 })]
		public virtual byte getSelectedSceneIOActionType()
		{
			object selectedItem = getSelectedItem();
			if (!(selectedItem is Number))
			{
				// Nothing selected, or an item that is not a number, reads as code 0.
				return 0;
			}
			Number number = (Number) selectedItem;
			return number.byteValue();
		}


		[LineNumberTable(new byte[] { 159, 103, 164, 140 })]
		public virtual void setSelectedSceneIOActionType(byte type)
		{
			// A new Byte matches an item through equals; because the box is not editable, a code
			// that is not in the list leaves the selection unchanged.
			setSelectedItem(new java.lang.Byte(type));
		}


		[LineNumberTable(new byte[] { 120, 131, 206, 104, 172 })]
		public virtual void setSelectedSceneIOActionType(SceneIOAction action)
		{
			if (action != null)
			{
				byte actionType = action.getActionType();
				setSelectedItem(new java.lang.Byte(actionType));
			}
			else
			{
				// A null action asks for code 0, which addAllSceneIOActionTypes does not add as an
				// item.
				setSelectedItem(new java.lang.Byte(0));
			}
		}


		/// <summary>
		/// Gives the same text the renderer shows for the action's code, or an empty string for a
		/// null action.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 83, 131, 198, 140 })]
		public virtual string formatSceneIOActionType(SceneIOAction action)
		{
			string result;
			if (action == null)
			{
				result = "";
			}
			else
			{
				SceneIOActionTypeListCellRenderer sceneIOActionTypeListCellRenderer = (SceneIOActionTypeListCellRenderer) (object) getRenderer();
				byte actionType = action.getActionType();
				result = sceneIOActionTypeListCellRenderer.formatSceneIOActionType(actionType);
			}
			return result;
		}


		[HideFromJava]
		protected SceneIOActionTypeComboBox(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
