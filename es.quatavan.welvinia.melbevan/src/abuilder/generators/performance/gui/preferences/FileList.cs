/*
 * Keeps a duplicate-free list of file names, keeps registered ListChangeListener objects in step
 * with it, and converts it to and from a jdom element. addFile appends a name only if it is not
 * already present and then notifies each listener, while clear empties the list and notifies each
 * listener. setPreference passes each child's text through addFile, so loading merges into the
 * current list instead of replacing it. toElement writes one FileName child per entry, in list
 * order.
 */
using System;
using UserPreference = es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreference;
using Element = org.jdom.Element;
using ArrayList = java.util.ArrayList;
using Iterator = java.util.Iterator;
using List = java.util.List;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	
	public class FileList : System.Object, UserPreference
	{
		public virtual void  addListener(ListChangeListener listener)
		{
			// Listeners are not checked for duplicates, so one added twice gets every notification
			// twice.
			listeners.add(listener);
		}
		
		public virtual void  addFile(System.String fileName)
		{
			// contains uses equals, so adding "a.txt" twice stores it once and notifies listeners
			// once.
			if (!fileList.contains(fileName))
			{
				fileList.add(fileName);
				Iterator it = listeners.iterator();
				while (it.hasNext())
				{
					ListChangeListener aux = (ListChangeListener) it.next();
					aux.addItem(fileName);
				}
			}
		}
		
		public FileList()
		{
			fileList = null;
			fileList = new ArrayList();
			listeners = new ArrayList();
		}
		
		public virtual void  clear()
		{
			fileList.clear();
			Iterator it = listeners.iterator();
			while (it.hasNext())
			{
				ListChangeListener aux = (ListChangeListener) it.next();
				aux.clear();
			}
		}
		
		public virtual Element toElement()
		{
			Element fileListElement = new Element(FILE_LIST_TAG);
			
			Iterator it = fileList.iterator();
			while (it.hasNext())
			{
				Element fileName = new Element(FILE_NAME_TAG);
				fileName.setText((System.String) it.next());
				fileListElement.addContent(fileName);
			}
			
			return fileListElement;
		}
		
		public virtual void  setPreference(Element fileListElement)
		{
			// Every child is read, whatever its tag name.
			Iterator it = fileListElement.getChildren().iterator();
			while (it.hasNext())
			{
				Element fileName = (Element) it.next();
				addFile(fileName.getText());
			}
		}
		
		/// <summary>
		/// For entries a and b this returns "File list: [a, b]".
		/// </summary>
		public override System.String ToString()
		{
			System.String str = "File list: [";
			Iterator it = fileList.iterator();
			while (it.hasNext())
			{
				str = str + (System.String) it.next();
				if (it.hasNext())
				{
					str = str + ", ";
				}
			}
			str = str + "]";
			return str;
		}
		/// <summary>
		/// Returns the field itself, so changes made through it bypass the duplicate check and the
		/// listeners.
		/// </summary>
		public virtual List getList()
		{
			return fileList;
		}
		
		public const System.String FILE_LIST_TAG = "FileList";
		public const System.String FILE_NAME_TAG = "FileName";
		protected internal List fileList;
		protected internal List listeners;
	}
}
