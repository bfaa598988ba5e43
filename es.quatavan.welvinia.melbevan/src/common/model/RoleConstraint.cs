using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
	/// <summary>
	/// Bounds how many agents of one role may be in a scene.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent"})]
	public interface RoleConstraint : SceneTypeComponent {
		Role getRole();

		// The bounds apply to this role.
		void setRole(Role r);
		/**
		 * Returns the minimum number of agents for this constraint
		 */
		int getMinimumAgents();

		/**
		 * Sets the minimum number of agents for this constraint
		 */
		void setMinimumAgents(int i);
		/**
		 * Returns the maximum number of agents for this constraint
		 */
		int getMaximumAgents();

		/**
		 * Sets the maximum number of agents for this constraint
		 */
		void setMaximumAgents(int i);
	}
}
