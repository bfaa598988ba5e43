// Stand-in for javax.accessibility.AccessibleContext (Accessibility): keeps a component's accessible name and description.
namespace javax.accessibility
{
	public abstract class AccessibleContext : java.lang.Object
	{
		protected internal string accessibleName, accessibleDescription;
		protected AccessibleContext() { }
		public virtual string getAccessibleName() => accessibleName;
		public virtual void setAccessibleName(string s) { accessibleName = s; }
		public virtual string getAccessibleDescription() => accessibleDescription;
		public virtual void setAccessibleDescription(string s) { accessibleDescription = s; }
		internal sealed class Plain : AccessibleContext { }
	}
}
