// Stand-in for javax.accessibility.AccessibleContext (Accessibility): keeps a component's accessible name and description.
namespace javax.accessibility
{
	public abstract class AccessibleContext : java.lang.Object
	{
		protected internal string accessibleDescription;
		protected AccessibleContext() { }
		public virtual void setAccessibleDescription(string s) { accessibleDescription = s; }
		internal sealed class Plain : AccessibleContext { }
	}
}
