/*
 * Unchecked exception that carries a message and, optionally, an underlying cause, so callers need
 * not declare it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


namespace es.quatavan.welvinia.melbevan.ameli.links
{
	[Serializable]
	public class CodecException : RuntimeException
	{
		[LineNumberTable(new byte[]
		{
			18, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CodecException(string msg)
			: base(msg)
		{
		}

		[LineNumberTable(new byte[]
		{
			31, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CodecException(string msg, System.Exception cause)
			: base(msg, cause)
		{
		}

		/// <summary>
		/// Deserialization constructor; it passes the stored state straight to the base exception.
		/// </summary>
		[HideFromJava]
		protected CodecException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
