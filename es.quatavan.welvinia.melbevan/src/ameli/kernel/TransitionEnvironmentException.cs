/*
 * Signals an environment failure during a transition; it can be built from a Reason, from an
 * integer code wrapped in a new Reason, or from a default Reason, and every path reaches the
 * EnvironmentException base through the Reason constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.runtime;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	
	[Serializable]
	public class TransitionEnvironmentException : EnvironmentException
	{
		[LineNumberTable(new byte[]
		{
			33,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransitionEnvironmentException(es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(reason)
		{
		}

		/// <summary>
		/// Wraps the bare code in a new Reason and delegates, so the base sees a Reason on every
		/// path.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			50,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransitionEnvironmentException(int code) : this(new es.quatavan.welvinia.melbevan.ameli.content.Reason(code))
		{
		}

		[LineNumberTable(new byte[]
		{
			63,
			139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransitionEnvironmentException() : this(new es.quatavan.welvinia.melbevan.ameli.content.Reason())
		{
		}

		/// <summary>
		/// Used by .NET serialization to rebuild the exception; the base constructor restores the
		/// state.
		/// </summary>
		[HideFromJava]
		protected TransitionEnvironmentException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private const long serialVersionUID = 1L;
	}
}
