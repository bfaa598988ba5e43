using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Builds the parts of a scene type: states, IO actions, agent variables, arcs, arc actions and role constraints.
	/// Every build call returns a new element; the factory keeps none of them.
	/// </summary>
	public class SceneTypeComponentFactoryImpl : java.lang.Object , SceneTypeComponentFactory {
		
		/// <summary>
		/// The factory instance
		/// </summary>
		private static SceneTypeComponentFactoryImpl instance;
		
		/// <summary>
		/// Protected: use getSceneTypeComponentFactory.
		/// </summary>
		protected internal SceneTypeComponentFactoryImpl() {
		}
		
		/// <summary>
		/// Provides the factory (singleton, created lazily without locking as the other model
		/// factories are).
		/// </summary>
		public static SceneTypeComponentFactory getSceneTypeComponentFactory() {
			if (instance == null) {
				instance = new SceneTypeComponentFactoryImpl();
			}
			return instance;
		}

		public virtual SceneState buildSceneState() {
			return new SceneStateImpl();
		}

		public virtual SceneState buildSceneState(string name) {
			return new SceneStateImpl(name);
		}

		public virtual SceneIOAction buildSceneIOAction() {
			return new SceneIOActionImpl();
		}

		public virtual AgentVariable buildAgentVariable() {
			return new AgentVariableImpl();
		}

		public virtual AgentVariable buildAgentVariable(string name, Role role) {
			return new AgentVariableImpl(name, role);
		}

		public virtual SceneArc buildSceneArc() {
			return new SceneArcImpl();
		}

		public virtual SceneArc buildSceneArc(string name) {
			return new SceneArcImpl(name);
		}

		public virtual SceneMessageAction buildSceneMessageAction() {
			return new SceneMessageActionImpl();
		}

		public virtual SceneMessageAction buildSceneMessageAction(string name) {
			return new SceneMessageActionImpl(name);
		}

		public virtual SceneTimeOutAction buildSceneTimeOutAction() {
			return new SceneTimeOutActionImpl();
		}

		public virtual SceneTimeOutAction buildSceneTimeOutAction(string name) {
			return new SceneTimeOutActionImpl(name);
		}

		public virtual RoleConstraint buildRoleConstraint() {
			return new RoleConstraintImpl();
		}
	}
}
