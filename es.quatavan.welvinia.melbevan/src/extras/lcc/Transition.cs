/*
 * Holds the parts of one transition as public fields and has no behaviour of its own: source and
 * target; sender role, variable, bound and arguments; receiver role, variable and bound; and a
 * message and a constraint, each with its own lists of variable and bound strings.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.extras.lcc
{
	public class Transition : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(56)]
		public Transition()
		{
		}

		public string source;

		public string target;

		public string senderRole;

		public string senderVar;

		public string senderBound;

		public string senderArgs;

		public string recRole;

		public string recVar;

		public string recBound;

		public string message;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		public java.util.List messageVariables;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		public java.util.List messageBounds;

		public string constraint;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		public java.util.List constraintVariables;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		public java.util.List constraintBounds;
	}
}
