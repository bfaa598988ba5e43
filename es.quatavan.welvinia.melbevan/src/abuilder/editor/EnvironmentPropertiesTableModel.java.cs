/*
 * Packs one call to the table model's showExistPropertyError, with a fixed property name, into a
 * java.lang.Runnable so it can run later.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using System;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using cli = System.Reflection;
	
	[Implements(new string[] {
		"java.lang.Runnable"
	})]
	internal sealed class ShowExistPropertyErrorTask : java.lang.Object, java.lang.Runnable
	{
		internal readonly string propertyName;
		
		internal readonly EnvironmentPropertiesTableModel tableModel;
		
		internal ShowExistPropertyErrorTask(EnvironmentPropertiesTableModel environmentPropertiesTableModel, string str)
		{
			this.tableModel = environmentPropertiesTableModel;
			this.propertyName = str;
		}
		
		// Each run repeats the same call; both fields are readonly.
		[LineNumberTable(new byte[] { 160, 151, 209 })]
		public void run()
		{
			this.tableModel.showExistPropertyError(this.propertyName);
		}
	}
}
