using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.renvilor.log
{
	/// <summary>
	/// Adaptor abstracto de LogListener.
	/// 
	/// @since 1.6.0
	/// </summary>
	public abstract class AbstractToLogListener : Object
	{

		/// <summary>
		/// El loggerListener.
		/// </summary>
		protected internal LogListener listener;

		/// <summary>
		/// Construye un AbstractToLogListener a partir del loggerListener que
		/// vana a utilizar el AbstractToLogListener.
		/// </summary>
		/// <param name="LogListener">   loggerListener el loggerListeners para enviar los logs.
		/// </param>
		/// <seealso cref="AbstractToLogListener()"/>
		[LineNumberTable(new byte[]
		{
			35,
			136,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractToLogListener(LogListener listener)
		{
			// Goes through the virtual setter, so an override runs during construction.
			setLogListener(listener);
		}

		/// <summary>
		/// Establece el logListener.
		/// </summary>
		/// <param name="ToLogListener">loggerListener el loggerListener.
		/// </param>
		public virtual void setLogListener(LogListener listener)
		{
			// Null is accepted; the no-argument constructor starts with null, so callers must
			// check before using the listener.
			this.listener = listener;
		}

		/// <summary>
		/// Construye un AbstractToLogListener.
		/// </summary>
		/// <seealso cref="AbstractToLogListener(LogListener)"/>
		[LineNumberTable(new byte[]
		{
			23,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractToLogListener()
			: this(null)
		{
		}

		/// <summary>
		/// Devuelve el loggerListener.
		/// </summary>
		/// <returns> loggerListener el loggerListener.
		/// </returns>
		public virtual LogListener getLogListener()
		{
			return listener;
		}
	}
}
