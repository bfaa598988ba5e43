using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using AgentManager = es.quatavan.welvinia.melbevan.ameli.kernel.AgentManager;
using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
using Role = es.quatavan.welvinia.melbevan.common.model.Role;
using Named = es.quatavan.welvinia.melbevan.common.model.Named;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	/// <summary>
	/// Per-agent state inside one institution: the active flag, the roles played and the main
	/// performative structure environment, all dropped by clear() when the agent leaves.
	/// </summary>
	public class AgentEInstitutionEnvironment
	{
		protected internal System.String agent;
		protected internal ElectronicInstitution eInstitution;
		protected internal bool playing;
		protected internal List roleEnvironments;
		protected internal AgentPerformativeStructureEnvironment mainPSEnvironment;
		protected internal AgentManager manager;
		
		public AgentEInstitutionEnvironment(System.String agent, ElectronicInstitution eInstitution, ConversationAttribute psInstance, AgentManager manager)
		{
			this.agent = agent;
			this.eInstitution = eInstitution;
			this.manager = manager;
			
			playing = false;
			roleEnvironments = null;
			mainPSEnvironment = new AgentPerformativeStructureEnvironment(this, psInstance, eInstitution.getMainPerformativeStructure());
		}
		
		public virtual void  setPlaying(bool playing)
		{
			this.playing = (playing == true)? true: false;
		}
		
		/// <summary>  Add a role environment to the agent. 
		/// 
		/// </summary>
		/// <param name="roleName">The name of the role
		/// </param>
		/// <returns> If agent can use the role the role environment is returned, otherwise, returns null
		/// </returns>
		public virtual AgentRoleEnvironment addRole(System.String roleName)
		{
			PerformativeStructure ps = eInstitution.getMainPerformativeStructure();
			DialogicalFramework df = ps.getDialogicalFramework();
			// A name not found in the main structure's dialogical framework reaches addRole(Role)
			// as null, which returns null.
			Role roleIns = df.getRole(roleName);
			return addRole(roleIns);
		}
		
		public virtual AgentPerformativeStructureEnvironment getMainPSEnvironment()
		{
			return mainPSEnvironment;
		}

		public virtual string getAgent()
		{
			return this.agent;
		}
		
		/// <summary>  Clears all the data. It has been designed to be called before removing the agent.
		/// 
		/// </summary>
		public virtual void  clear()
		{
			playing = false;
			if (roleEnvironments != null)
			{
				lock (roleEnvironments)
				{
					int nRoleEnvs = roleEnvironments.size();
					for (int i = 0; i < nRoleEnvs; i++)
					{
						// Removing index 0 once per original element empties the list in order;
						// the count is read first because size() shrinks as items are removed.
						AgentRoleEnvironment roleEnv = (AgentRoleEnvironment) roleEnvironments.@remove(0);
						roleEnv.clear();
					}
				}
				// Resetting to null, not emptying, puts the agent back in its no-roles state, and
				// a later addRole creates a fresh list.
				roleEnvironments = null;
			}
			mainPSEnvironment.clear();
		}
		
		public virtual AgentRoleEnvironment getRoleEnvironment(System.String roleName)
		{
			if (roleEnvironments != null && !roleEnvironments.isEmpty())
			{
				int size = roleEnvironments.size();
				for (int i = 0; i < size; i++)
				{
					AgentRoleEnvironment ar = (AgentRoleEnvironment) roleEnvironments.get(i);
					// A reference check comes first, and Equals catches equal names held in
					// different string objects.
					if (ar.getRole().getName() == (System.Object)roleName || ar.getRole().getName().Equals(roleName))
					{
						return ar;
					}
				}
			}
			return null;
		}
		
		/// <summary>  Returns a map with the existing PropertyValues in the AgentRoleEnvironment.
		/// 
		/// </summary>
		/// <returns> A map where tey keys are the names of the roles in
		/// 	    AgentRoleEnvironment and the values are the maps of the
		/// 	    PropertyValues present in each agentRoleEnvironment.
		/// </returns>
		public virtual Map getCurrentPropertyValues()
		{
			// With no roles this returns an empty map, never null.
			Map qualifierAttributes = new HashMap();
			if (roleEnvironments != null)
			{
				// Iteration over a synchronized list needs the list's own lock held for the whole
				// loop, not just per call.
				lock (roleEnvironments)
				{
					Iterator it = roleEnvironments.iterator();
					while (it.hasNext())
					{
						AgentRoleEnvironment ar = (AgentRoleEnvironment) it.next();
						qualifierAttributes.put(ar.getRole().getName(), ar.getCurrentPropertyValues());
					}
				}
			}
			return qualifierAttributes;
		}
		
		/// <summary>  Add a role environment to the agent. 
		/// 
		/// </summary>
		/// <param name="role">The role
		/// </param>
		/// <returns> If agent can use the role the role environment is returned, otherwise,
		/// 	returns null
		/// </returns>
		public virtual AgentRoleEnvironment addRole(Role role)
		{
			if (role == null)
			{
				return null;
			}
			
			// Re-adding a role that is already present returns the existing environment and skips
			// its parents, so shared ancestors are added once and repeated calls create no
			// duplicates.
			AgentRoleEnvironment roleEnv = getRoleEnvironment(role);
			
			if (roleEnv == null)
			{
				roleEnv = new AgentRoleEnvironment(manager, role, this);
				if (roleEnvironments == null)
				{
					// The list is created lazily on the first role, so until then it stays null
					// and readers must check for null rather than for emptiness.
					roleEnvironments = Collections.synchronizedList(new ArrayList(0));
				}
				roleEnvironments.add(roleEnv);
				// Parents are added after the role itself, so a role always appears before its
				// ancestors in the list; each parent is added through the same check, so one
				// reached by two paths appears only once.
				List parents = role.getParents();
				if (parents != null)
				{
					int size = parents.size();
					for (int i = 0; i < size; i++)
					{
						Role par = (Role) parents.get(i);
						addRole(par);
					}
				}
			}
			
			return roleEnv;
		}
		
		public virtual AgentRoleEnvironment getRoleEnvironment(Role role)
		{
			if (roleEnvironments != null && !roleEnvironments.isEmpty())
			{
				int size = roleEnvironments.size();
				for (int i = 0; i < size; i++)
				{
					AgentRoleEnvironment ar = (AgentRoleEnvironment) roleEnvironments.get(i);
					if (ar.getRole() == role || ar.getRole().Equals(role))
					{
						return ar;
					}
				}
			}
			return null;
		}
		
		public virtual ElectronicInstitution getEInstitution()
		{
			return eInstitution;
		}
		

		public virtual bool isPlaying()
		{
			return playing;
		}
	}
}
