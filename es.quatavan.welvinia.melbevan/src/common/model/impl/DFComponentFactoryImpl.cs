using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Default implementation of this component. Used to build diverse components
	/// </summary>
	public class DFComponentFactoryImpl : java.lang.Object , DFComponentFactory {
		
		/// <summary>
		/// The component factory instance
		/// </summary>
		private static DFComponentFactoryImpl instance;
		
		/// <summary>
		/// Default constructor. Protected awaiting utilization of factories for
		/// prevents direct instantiation.
		/// </summary>
		protected internal DFComponentFactoryImpl() {
		}
		
		/// <summary>
		/// Provides a factory method (singleton strategy) for edition.
		/// </summary>
		/// <returns> the role component factory instance  </returns>
		public static DFComponentFactory getDFComponentFactory() {
			// Lazily creates a single shared factory without locking; concurrent first calls may
			// create more than one instance.
			if (instance == null) {
				instance = new DFComponentFactoryImpl();
			}
			return instance;
		}

		/// <summary>
		/// Builds a Role.
		/// </summary>
		/// <returns> a role's instance  </returns>
		public virtual Role buildRole() {
			// Every call returns a new role; the factory keeps no cache of built roles.
			return new RoleImpl();
		}

		/// <summary>
		/// Builds a Role identified by a name attribute.
		/// </summary>
		/// <param name="name"> the string that defines the role </param>
		/// <returns> a role's instance  </returns>
		public virtual Role buildRole(string name) {
			return new RoleImpl(name);
		}

		/// <summary>
		/// Builds a RoleRelation.
		/// </summary>
		/// <returns> a role relation's instance  </returns>
		public virtual RoleRelation buildRoleRelation() {
			return new RoleRelationImpl();
		}

		/// <summary>
		/// Builds a RoleRelation with a source and a target role.
		/// </summary>
		/// <param name="source"> the source role's instance </param>
		/// <param name="type"> the type of relationship between roles </param>
		/// <param name="target"> the target role's instance  </param>
		/// <returns> a role relation's instance  </returns>
		public virtual RoleRelation buildRoleRelation(Role source, int type,
				Role target) {
			// Arguments are forwarded unchanged and in the same order; the meaning and range of
			// type are defined by RoleRelationImpl.
			return new RoleRelationImpl(source, type, target);
		}

	}
}
