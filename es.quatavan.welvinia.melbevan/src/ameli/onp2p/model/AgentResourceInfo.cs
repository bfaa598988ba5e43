/*
 * Extends the shared resource description with the agent's binary path, source path and main class
 * name, and folds those three strings into the resource hash.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.model
{
	public class AgentResourceInfo : global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.ResourceInfo
	{
		protected internal string binaryAgentPath;

		protected internal string sourceAgentPath;

		protected internal string agentMainClassName;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(54)]
		public AgentResourceInfo()
		{
		}

		public virtual void setBinaryAgentPath(string binaryAgentPath)
		{
			this.binaryAgentPath = binaryAgentPath;
		}

		public virtual string getBinaryAgentPath()
		{
			return this.binaryAgentPath;
		}

		public virtual void setSourceAgentPath(string sourceAgentPath)
		{
			this.sourceAgentPath = sourceAgentPath;
		}

		public virtual string getSourceAgentPath()
		{
			return this.sourceAgentPath;
		}

		public virtual void setAgentMainClassName(string agentMainClassName)
		{
			this.agentMainClassName = agentMainClassName;
		}

		public virtual string getAgentMainClassName()
		{
			return this.agentMainClassName;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			87,
			135,
			104,
			145,
			104,
			145,
			104,
			177,
			135
		})]
		public override int calculateHashCode()
		{
			// Continues from the base hash: each non-null path or class name sets result to 37 *
			// result + its Java string hash, and null ones are skipped. With every base field null
			// and an empty tag set the base gives 629, and a binaryAgentPath of "a" (hash 97) then
			// gives 629 * 37 + 97 = 23370.
			int result = base.calculateHashCode();
			if (this.binaryAgentPath != null)
			{
				result = 37 * result + global::java.lang.String.instancehelper_hashCode(this.binaryAgentPath);
			}
			if (this.sourceAgentPath != null)
			{
				result = 37 * result + global::java.lang.String.instancehelper_hashCode(this.sourceAgentPath);
			}
			if (this.agentMainClassName != null)
			{
				result = 37 * result + global::java.lang.String.instancehelper_hashCode(this.agentMainClassName);
			}
			// Overwrites the value that the base call cached, so hash holds the extended result.
			this.hash = result;
			return result;
		}
	}
}
