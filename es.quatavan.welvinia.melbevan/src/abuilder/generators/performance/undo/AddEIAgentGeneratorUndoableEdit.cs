/*
 * Undoable edit that attaches an EIAgentGenerator to a ProjectGenerator's agent list and detaches
 * it again. doEdit appends the generator and points it at the project. Undo finds that same
 * instance in the list, removes it and sets its project to null. The generator comes from the
 * constructor or the setter and must be set before doEdit.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	public class AddEIAgentGeneratorUndoableEdit : AbstractProjectGeneratorUndoableEdit
	{
		[LineNumberTable(new byte[] { 60, 105, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AddEIAgentGeneratorUndoableEdit(ProjectGenerator model, EIAgentGenerator generator)
			: base(model)
		{
			setEIAgentGenerator(generator);
		}

		/// <summary>
		/// When getAgents returns null, nothing is added and the generator's project stays as it
		/// was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 126, 108, 131, 109, 177 })]
		public override void doEdit()
		{
			global::java.util.List agents = model.getAgents();
			if (agents != null)
			{
				agents.add(generator);
				generator.setProject(model);
			}
		}

		/// <summary>
		/// The agent being added; undo compares list entries against this exact instance.
		/// </summary>
		protected internal EIAgentGenerator generator;

		public virtual EIAgentGenerator getEIAgentGenerator()
		{
			return generator;
		}

		public virtual void setEIAgentGenerator(EIAgentGenerator generator)
		{
			this.generator = generator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 45, 136 })]
		public AddEIAgentGeneratorUndoableEdit()
			: this(null, null)
		{
		}

		/// <summary>
		/// Matches by reference and removes only the first hit. For example, with agents [a, g, b]
		/// and generator g, index 1 matches, the list becomes [a, b] and g's project is set to
		/// null. If g is absent, nothing changes. The break after remove keeps the cached size from
		/// reading past the shortened list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 98, 102, 139, 108, 131, 103, 134, 109, 137, 104, 108, 226, 57, 230, 78 })]
		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				global::java.util.List agents = model.getAgents();
				if (agents != null)
				{
					int size = agents.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}
						EIAgentGenerator eIAgentGenerator = (EIAgentGenerator)agents.get(i);
						if (eIAgentGenerator == generator)
						{
							agents.remove(i);
							generator.setProject(null);
							break;
						}
						i++;
					}
				}
			}
		}

		[HideFromJava]
		protected AddEIAgentGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
