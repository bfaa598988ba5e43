/*
 * OSGi conditional-permission Condition. Callers ask whether evaluation is postponed, whether the
 * condition is satisfied and whether it is mutable. The array form evaluates several conditions
 * together against a context dictionary.
 */
using class__ = global::java.lang.Class;
namespace org.osgi.service.condpermadmin
{
	public interface Condition
	{
		bool isPostponed();
		
		bool isSatisfied();
		
		bool isMutable();
		
		bool isSatisfied(global::org.osgi.service.condpermadmin.Condition[] conditions, global::java.util.Dictionary context);
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public static class __Fields
		{
			public static readonly global::org.osgi.service.condpermadmin.Condition TRUE;
			
			public static readonly global::org.osgi.service.condpermadmin.Condition FALSE;
			
			/// <summary>
			/// TRUE and FALSE are copied once from the two internal statics when __Fields is first
			/// used, so later assignments to those statics are not seen.
			/// </summary>
			static __Fields()
			{
				TRUE = global::org.osgi.service.condpermadmin.Condition.trueCondition;
				FALSE = global::org.osgi.service.condpermadmin.Condition.falseCondition;
			}
		}
		
		
		static internal global::org.osgi.service.condpermadmin.Condition trueCondition;
		
		static internal global::org.osgi.service.condpermadmin.Condition falseCondition;
	}
}
