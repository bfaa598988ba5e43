using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli
{
	using System;
	using System.Runtime.CompilerServices;
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using EInstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using Level = org.apache.log4j.Level;
	using Logger = org.apache.log4j.Logger;
	
	/// <summary>
	/// Helper bound to one federation for a single agent. The agent's name is set only by a
	/// successful enterFederation, and it covers both the platform and the federation.
	/// </summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.ameli.FederationHelper"})]
	public class DefaultFederationHelper : System.Object, FederationHelper
	{
		// The logger category is this class name, a dot, then the federation's string form, so
		// each federation logs under its own category.
		protected internal Logger logger;
		protected internal Federation federation;
		// This stays null until enterFederation succeeds. While it is null, every query returns
		// null and every operation returns false.
		protected internal System.String name;
		
		/// <summary> Default constructor</summary>
		[LineNumberTable(new byte[]{ 42, 168, 159, 22, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultFederationHelper(Federation federation) : base()
		{
			// Instanciate a logger for the debug.
			logger = Logger.getLogger(
				new java.lang.StringBuilder().append(GetType().FullName).append(".").append(
					federation).ToString());
			
			// Construct the helper
			this.federation = federation;
			this.name = null;
		}
		
		/// <summary> Gets the name of the agent which this helper belongs to.</summary>
		public virtual System.String getName()
		{
			return name;
		}
		
		/// <summary> Resets the helpers data.</summary>
		public virtual void  reset()
		{
			// After reset the federation is null, so from then on every query returns null and
			// enterFederation returns false.
			federation = null;
			name = null;
		}
		
		/// <summary> Gets the platform where the agent is playing currently. This method will
		/// return null if the agent is not playing yet.
		/// 
		/// </summary>
		/// <returns> the current platform name or null.
		/// </returns>
		[LineNumberTable(new byte[]{ 88, 144, 211 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.String getPlatform()
		{
			return (name != null && federation != null)? federation.getPlatform().getName():null;
		}
		
		/// <summary> Gets the federation which the agent is playing currently. This method will
		/// return null if the agent is not playing yet.
		/// 
		/// </summary>
		/// <returns> the current federation name or null.
		/// </returns>
		[LineNumberTable(new byte[]{ 111, 144, 206 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.String getFederation()
		{
			return (name != null && federation != null)? federation.getName():null;
		}
		
		/// <summary> Gets all the services that are provided by the current federation. This method
		/// will return null if the agent is not playing yet.
		/// 
		/// </summary>
		/// <returns> the service profiles
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 72, 144, 206 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile[] getFederationServices()
		{
			return (name != null && federation != null)? federation.getServiceProfiles():null;
		}
		
		/// <summary> Lets an agent to enter the federation. This method returns true if the
		/// agent could enter, or false otherwise.
		/// 
		/// </summary>
		/// <returns> true or false.
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 98, 191, 13, 147, 142, 103, 194, 159, 6, 191, 16, 226, 69, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool enterFederation(System.String name)
		{
			// A helper serves one agent only, so a second enter is refused while a name is held.
			// The platform must exist because the agent is entered there first.
			if (this.name == null && name != null && federation != null && federation.getPlatform() != null)
			{
				// Entry order is platform, then federation. The name is stored only when both
				// accept it.
				if (federation.getPlatform().enter(name))
				{
					if (federation.enter(name))
					{
						this.name = name;
						return true;
					}
					else
					{
						// if can't enter the federation, exit directly the platform
						if (!federation.getPlatform().exit(name) && logger.isEnabledFor(Level.ERROR))
						{
							logger.error(new java.lang.StringBuilder().append("The agent '").append(name).append("' can't exit of the platform.").ToString());
						}
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		
		/// <summary> Lets an agent to exit from a federation. This method returns true if the
		/// agent could exit, or false otherwise.
		/// </summary>
		[LineNumberTable(new byte[]{ 160, 143, 191, 7, 147, 152, 114, 191, 21, 194, 226, 69, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool exitFederation()
		{
			// Exit runs in the reverse order of entry: federation first, then platform.
			if (name != null && federation.getPlatform() != null && federation != null)
			{
				if (federation.exit(name))
				{
					// If the platform exit fails, this returns false even though the federation
					// exit has already happened.
					if (!federation.getPlatform().exit(name))
					{
						if (logger.isEnabledFor(Level.ERROR))
						{
							logger.error(new java.lang.StringBuilder().append("The agent '").append(name).append("' can't exit of the platform.").ToString());
						}
						name = null;
						return false;
					}
					name = null;
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		
		/// <summary> Gets the name of the eInstitutions inside the federation. This method
		/// will return null if the agent is not playing yet.
		/// 
		/// </summary>
		/// <returns> eInstitution name.
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 186, 144, 206 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.String[] getEInstitutions()
		{
			return (name != null && federation != null)? federation.getEInstitutionNames():null;
		}
		
		/// <summary> Gets all the services that are provided by an eInstitution. This method
		/// will return null if the agent is not playing either the federation or
		/// the eInstitution yet.
		/// 
		/// </summary>
		/// <returns> the service profiles
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 216, 147, 109, 145, 201, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile[] getEInstitutionServices(System.String name)
		{
			if (name != null && this.name != null && federation != null)
			{
				// The parameter is the eInstitution's name, while this.name is the agent's name.
				EInstitution eInstitution = federation.getEInstitution(name);
				// The agent must be playing this eInstitution itself, not just the federation.
				if (eInstitution != null && eInstitution.isPlaying(this.name))
				{
					return eInstitution.getServiceProfiles();
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> Gets the initial scene of an eInstitution. This method will return null
		/// if the agent is not playing either the federation or the eInstitution
		/// yet.
		/// 
		/// </summary>
		/// <returns> the initial scene
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 249, 147, 109, 145, 201, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ConversationAttribute getInitialScene(System.String name)
		{
			if (name != null && this.name != null && federation != null)
			{
				EInstitution eInstitution = federation.getEInstitution(name);
				if (eInstitution != null && eInstitution.isPlaying(this.name))
				{
					return eInstitution.getInitialNode();
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> Lets an agent enter an eInstitution through the current federation. This
		/// method returns a reference to the eInstitution if the agent could
		/// enter, or null otherwise.
		/// 
		/// </summary>
		/// <param name="role"> the agent role.
		/// </param>
		/// <returns> the eInstitution or null.
		/// </returns>
		[LineNumberTable(new byte[]{ 161, 37, 182, 141, 131, 214, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EInstitutionInterface enterEInstitution(System.String eInstitutionName, AgentInterface agent, System.String role)
		{
			// Entering an eInstitution needs no prior isPlaying check. The agent's stored name and
			// the given role are passed together as an AgentAttribute.
			if (eInstitutionName != null && name != null && role != null && federation != null)
			{
				EInstitution eInstitution = federation.getEInstitution(eInstitutionName);
				if (eInstitution != null)
				{
					return eInstitution.enter(agent, new AgentAttribute(name, role));
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
	}
}
