/*
 * Signals a matching failure as an environment exception that carries a Reason, and optionally a
 * cause or an extra message. The int-code constructors wrap the code in a new Reason, and the
 * no-argument one uses a default Reason. getMessage appends the extra text after the base message,
 * while getMessageWithoutReason gathers only the extra texts along a chain of matching-exception
 * causes.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using IKVM.Attributes;

    [Serializable]
	public class MatchingException : EnvironmentException
	{
		[LineNumberTable(new byte[] { 86, 140 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchingException(int code) : this(new Reason(code))
		{
		}

		[LineNumberTable(new byte[] { 160, 80, 136, 223, 4 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override string getMessage()
		{
			// The extra message is appended directly after the text produced by the base class,
			// with no separator between them.
			if (message != null)
			{
				return new java.lang.StringBuilder().append(base.getMessage()).append(message).toString();
			}
			return base.getMessage();
		}

		[LineNumberTable(new byte[] { 160, 99, 134, 104, 173, 109, 108, 173 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getMessageWithoutReason()
		{
			// Collects this exception's own message, then recurses into the cause for as long as
			// the cause is also a MatchingException. The first cause of another type ends the
			// chain, and when no message exists anywhere the result is the empty string.
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			if (message != null)
			{
				stringBuffer.append(message);
			}
			if (java.lang.Throwable.instancehelper_getCause(this) is MatchingException)
			{
				MatchingException ex = (MatchingException)java.lang.Throwable.instancehelper_getCause(this);
				stringBuffer.append(ex.getMessageWithoutReason());
			}
			return stringBuffer.toString();
		}

		[LineNumberTable(new byte[] { 71, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchingException(Reason reason) : base(reason)
		{
		}

		/// <summary>
		/// Keeps the cause but leaves message null, so getMessage returns only the base text.
		/// </summary>
		[LineNumberTable(new byte[] { 43, 136 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchingException(Reason reason, Exception cause) : base(reason, cause)
		{
		}

		[LineNumberTable(new byte[] { 110, 105, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchingException(Reason reason, string message) : base(reason)
		{
			this.message = message;
		}

		[LineNumberTable(new byte[] { 60, 141 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchingException(int code, Exception cause) : this(new Reason(code), cause)
		{
		}

		[LineNumberTable(new byte[] { 98, 139 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchingException() : this(new Reason())
		{
		}

		[LineNumberTable(new byte[] { 127, 141 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchingException(int code, string message) : this(new Reason(code), message)
		{
		}

		[HideFromJava]
		protected MatchingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Set only by the constructors that take a string; null otherwise.
		/// </summary>
		protected internal string message;
	}
}
