using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	/// <summary>
	/// An action an environment (scene, transition) can not perform; the reason says why and is
	/// the message of the exception.
	/// </summary>
	[Serializable]
	public class EnvironmentException : java.lang.Exception
	{
		[NonSerialized]
		protected internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;
		public EnvironmentException(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			this.reason = reason;
		}
		public EnvironmentException(es.quatavan.welvinia.melbevan.ameli.content.Reason reason, Exception cause) : base(cause)
		{
			this.reason = reason;
		}
		public virtual es.quatavan.welvinia.melbevan.ameli.content.Reason getReason()
		{
			return reason;
		}
		/// <summary>
		/// The text of the reason (null without a reason).
		/// </summary>
		public override string getMessage()
		{
			return reason == null ? null : reason.toString();
		}
		[HideFromJava]
		protected EnvironmentException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
