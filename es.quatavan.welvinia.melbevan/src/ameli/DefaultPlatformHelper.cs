using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli
{
	using System;
	using System.Runtime.CompilerServices;
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using EInstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	
	/// <summary>
	/// Helper bound to one platform for a single agent. Federations and eInstitutions are reached
	/// by name through that platform.
	/// </summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.ameli.PlatformHelper"})]
	public class DefaultPlatformHelper : System.Object, PlatformHelper
	{
		protected internal Platform platform;
		// This is null until enterPlatform succeeds, and null again after exitPlatform succeeds.
		// Every query returns null while it is null.
		protected internal System.String name;
		
		/// <summary> Default constructor.
		/// 
		/// </summary>
		/// <param name="platform">the platform where the helper is related to
		/// </param>
		[LineNumberTable(new byte[]{ 34, 168, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultPlatformHelper(Platform platform) : base()
		{
			// Construct the helper:
			this.platform = platform;
			name = null;
		}
		
		/// <summary> Gets the name of the agent which this helper belongs to.</summary>
		public virtual System.String getName()
		{
			return name;
		}
		
		/// <summary> Resets the helpers data.</summary>
		public virtual void  reset()
		{
			// After reset the platform is null, so enterPlatform always returns false and every
			// query returns null.
			platform = null;
			name = null;
		}
		
		/// <summary> Gets the platform where the agent is playing currently. This method will
		/// return null if the agent is not playing yet.
		/// 
		/// </summary>
		/// <returns> the current platform name or null.
		/// </returns>
		[LineNumberTable(new byte[]{ 79, 144, 206 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.String getPlatform()
		{
			return (name != null && platform != null)? platform.getName():null;
		}
		
		/// <summary> Gets all the services that are provided by the current platform. This method
		/// will return null if the agent is not playing the platform.
		/// 
		/// </summary>
		/// <returns> the service profiles
		/// </returns>
		[LineNumberTable(new byte[]{ 104, 144, 206 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile[] getPlatformServices()
		{
			return (name != null && platform != null)? platform.getServiceProfiles():null;
		}
		
		/// <summary> Lets an agent to enter the platform. This method returns true if the
		/// agent could enter, or false otherwise.
		/// 
		/// </summary>
		/// <returns> true or false.
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 66, 147, 142, 103, 194, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool enterPlatform(System.String name)
		{
			// A helper serves one agent only, so entry is refused while a name is held.
			if (this.name == null && name != null && platform != null)
			{
				if (platform.enter(name))
				{
					this.name = name;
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
		
		/// <summary> Lets an agent to exit from a platform. This method returns true if the
		/// agent could exit, or false otherwise.
		/// 
		/// </summary>
		/// <returns> true or false.
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 98, 144, 130, 147, 103, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool exitPlatform()
		{
			if (name != null && platform != null)
			{
				// The name is cleared only when the platform accepts the exit. A failed exit keeps
				// the agent registered and lets the caller retry.
				if (platform.exit(name))
				{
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
		
		/// <summary> Gets the names of the federations inside the platform. This method
		/// will return null if the agent is not playing the platform yet.
		/// 
		/// </summary>
		/// <returns> federation names.
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 126, 144, 206 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.String[] getFederations()
		{
			return (name != null && platform != null)? platform.getFederationNames():null;
		}
		
		/// <summary> Gets all the services that are provided by the current federation. This method
		/// will return null if the agent is not playing either the platform or the
		/// federation yet.
		/// 
		/// </summary>
		/// <returns> the service profiles
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 154, 147, 109, 145, 201, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile[] getFederationServices(System.String name)
		{
			// The parameter is the federation's name, while this.name is the agent's name. The
			// agent must be playing that federation.
			if (name != null && this.name != null && platform != null)
			{
				Federation federation = platform.getFederation(name);
				if (federation != null && federation.isPlaying(this.name))
				{
					return federation.getServiceProfiles();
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
		
		/// <summary> Lets an agent to enter a federation. This method returns true if the
		/// agent could enter, or false otherwise.
		/// 
		/// </summary>
		/// <returns> true or false.
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 190, 147, 109, 131, 207, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool enterFederation(System.String name)
		{
			// Entry uses the agent's platform name and does not change this helper's state. Later
			// queries check federation membership with isPlaying.
			if (name != null && this.name != null && platform != null)
			{
				Federation federation = platform.getFederation(name);
				if (federation != null)
				{
					return federation.enter(this.name);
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
		/// 
		/// </summary>
		/// <returns> true or false.
		/// </returns>
		[LineNumberTable(new byte[]{ 160, 225, 147, 109, 131, 207, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool exitFederation(System.String name)
		{
			// Leaving a federation does not affect platform membership; exitPlatform handles that
			// separately.
			if (name != null && this.name != null && platform != null)
			{
				Federation federation = platform.getFederation(name);
				if (federation != null)
				{
					return federation.exit(this.name);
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
		
		/// <summary> Gets the name of the eInstitutions inside a federation. This
		/// method will return null if the agent is not playing either the platform
		/// or the federation yet.
		/// 
		/// </summary>
		/// <returns> eInstitution name.
		/// </returns>
		[LineNumberTable(new byte[]{ 161, 4, 147, 109, 145, 201, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.String[] getEInstitutions(System.String name)
		{
			// The names are returned only if the agent is playing this federation.
			if (name != null && this.name != null && platform != null)
			{
				Federation federation = platform.getFederation(name);
				if (federation != null && federation.isPlaying(this.name))
				{
					return federation.getEInstitutionNames();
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
		
		/// <summary> Gets all the services that are provided by an eInstitution. This method
		/// will return null if the agent is not playing the federation, the
		/// eInstitution or the platform yet.
		/// 
		/// </summary>
		/// <returns> the service profiles
		/// </returns>
		[LineNumberTable(new byte[]{ 161, 44, 188, 109, 145, 104, 145, 201, 226, 69, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile[] getEInstitutionServices(System.String federationName, System.String name)
		{
			// Two levels must hold: the agent is playing the federation and also the eInstitution.
			if (name != null && federationName != null && this.name != null && platform != null)
			{
				Federation federation = platform.getFederation(federationName);
				if (federation != null && federation.isPlaying(this.name))
				{
					EInstitution eInstitution = federation.getEInstitution(name);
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
			else
			{
				return null;
			}
		}
		
		/// <summary> Gets the initial scene of an eInstitution. This method will return null
		/// if the agent is not playing either the platform, the federation or the
		/// eInstitution yet.
		/// 
		/// </summary>
		/// <returns> the initial scene
		/// </returns>
		[LineNumberTable(new byte[]{ 161, 90, 188, 109, 145, 104, 145, 201, 226, 69, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ConversationAttribute getInitialScene(System.String federationName, System.String name)
		{
			if (name != null && federationName != null && this.name != null && platform != null)
			{
				Federation federation = platform.getFederation(federationName);
				if (federation != null && federation.isPlaying(this.name))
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
			else
			{
				return null;
			}
		}
		
		/// <summary> Lets an agent enter an eInstitution through a federation. This method
		/// returns a reference to the eInstitution if the agent could enter, or
		/// null otherwise.
		/// 
		/// </summary>
		/// <param name="role"> the agent role.
		/// 
		/// </param>
		/// <returns> the eInstitution or null.
		/// </returns>
		[LineNumberTable(new byte[]{ 161, 147, 185, 109, 145, 136, 131, 215, 226, 69, 226, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EInstitutionInterface enterEInstitution(System.String federationName, System.String eInstitutionName, AgentInterface agent, System.String role)
		{
			// The agent must be playing the federation but not yet the eInstitution, since this
			// call is the one that enters it. The role is passed on as given.
			if (eInstitutionName != null && federationName != null && name != null && platform != null)
			{
				Federation federation = platform.getFederation(federationName);
				if (federation != null && federation.isPlaying(name))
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
			else
			{
				return null;
			}
		}
	}
}
