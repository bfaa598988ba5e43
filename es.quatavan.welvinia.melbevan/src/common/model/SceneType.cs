using System;
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
	/// <summary>
	/// A scene protocol of states, arcs and role constraints. It is also a ProtocolNodeType, so it
	/// can be a node in a performative structure.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EIComponent", "es.quatavan.welvinia.melbevan.common.model.Propertyable", "es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType"})]
	public interface SceneType : EIComponent, Named, java.lang.Comparable, Describable, Propertyable, ProtocolNodeType {
		/**
		 * Returns the DialogicalFramework that holds this scene type.
		 */
		DialogicalFramework getDialogicalFramework();

		/**
		 * Returns a read-only list os SceneStates
		 * 
		 * @return a read-only list of SceneStates
		 */
		/* readonly */ java.util.List getStates();

		/**
		 * Returns a read-only list of SceneArcs
		 * 
		 * @return a read-only list of SceneArcs
		 */
		/* readonly */ java.util.List getArcs(); 

		/**
		 * Returns a read-only list of SceneConstraints
		 * 
		 * @return a read-only list of SceneConstraints
		 */
		/* readonly */ java.util.List getRoleConstraints();

		/**
		 * Returns a SceneState depending of its name
		 * 
		 * @param name the name of the state to loop for.
		 * @return the state corresponding to the inserted name.
		 */ 
		SceneState getState(String s);

		// The framework supplies the roles and the particles used in this scene.
		void setDialogicalFramework(DialogicalFramework df);

		/**
		 * Returns a SceneArc depending of its name
		 * 
		 * @param name the name of the arc to loop for.
		 * @return the arc corresponding to the inserted name.
		 */
		SceneArc getArc(String s);
	}
}
