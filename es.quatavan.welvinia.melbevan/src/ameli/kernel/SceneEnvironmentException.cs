/*
 * Defines an exception for scene environment failures that carries a Reason. The three public
 * constructors all pass a Reason to the base constructor, building one from an integer code or
 * with no arguments when none is given. The protected constructor rebuilds the exception during
 * .NET serialization.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	[Serializable]
	public class SceneEnvironmentException : EnvironmentException
	{
		private const long serialVersionUID = 1L;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			30, 135
		})]
		public SceneEnvironmentException(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
			: base(reason)
		{

		}

		/// <summary>
		/// Wraps the code in a new Reason, then chains to the Reason constructor.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			46, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneEnvironmentException(int code)
			: this(new es.quatavan.welvinia.melbevan.ameli.content.Reason(code))
		{

		}

		/// <summary>
		/// Chains with a Reason created without arguments.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			58, 139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneEnvironmentException()
			: this(new es.quatavan.welvinia.melbevan.ameli.content.Reason())
		{
		}

		[HideFromJava]
		protected SceneEnvironmentException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{

		}
	}
}
