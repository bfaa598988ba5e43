using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using org.apache.log4j;

namespace es.quatavan.welvinia.renvilor.log
{
	/// <summary>
	/// Implementación de LogListener basada en log4j.
	/// 
	/// @since 1.6.0
	/// </summary>
	[Implements(new string[]
	{
		"es.quatavan.welvinia.renvilor.log.LogListener"
	})]
	public class Log4jLogListener : Object, LogListener
	{

		/// <summary>
		///  The logger for this LogListener. 
		/// </summary>
		protected internal Logger logger;

		/// <summary>
		/// Construye un Log4jLogListener con el logger indicado.
		/// </summary>
		/// <param name="Logger">   logger el logger que usara.
		/// </param>
		[LineNumberTable(new byte[]
		{
			74,
			136,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Log4jLogListener(Logger logger)
		{
			// Goes through the virtual setter, so an override runs during construction.
			setLogger(logger);
		}

		/// <summary>
		/// Obtener el loggerasociado.
		/// </summary>
		/// <returns> el logger.
		/// </returns>
		/// <seealso cref="Log4jLogListener.logger"/>
		public virtual Logger getLogger()
		{
			return logger;
		}

		/// <summary>
		/// Establece el Logger para usar.
		/// </summary>
		/// <param name="Logger">   logger el logger.
		/// </param>
		/// <seealso cref="Log4jLogListener.logger"/>
		public virtual void setLogger(Logger logger)
		{
			// Null is accepted; each logging method then becomes a no-op rather than throwing.
			this.logger = logger;
		}

		/// <summary>
		/// Construye un Log4jLogListener con un logger por defecto.
		/// El logger utilizado es:
		/// Logger.getLogger(Log4jLogListener.class);
		/// </summary>
		[LineNumberTable(new byte[]
		{
			28,
			144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Log4jLogListener()
			: this(Logger.getLogger(ClassLiteral<Log4jLogListener>.Value))
		{
		}

		/// <summary>
		/// Construye un Log4jLogListener con un logger a partir de la clase value.
		/// Este logger es el retornado por la llamada:
		///   Logger.getLogger(value.getClass());
		/// </summary>
		/// <param name="Object">   value el objeto para establecer el logger.
		/// </param>
		[LineNumberTable(new byte[]
		{
			47,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Log4jLogListener(object value)
			: this(Logger.getLogger(Object.instancehelper_getClass(value)))
		{
		}

		/// <summary>
		/// Construye un Log4jLogListener con un logger de la clase indicada.
		/// Este logger es el retornado por la llamada:
		///   Logger.getLogger(clazz);
		/// </summary>
		/// <param name="Class">   clazz la clase del logger.
		/// </param>
		[LineNumberTable(new byte[]
		{
			62,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Class<*>;)V")]
		public Log4jLogListener(Class clazz)
			: this(Logger.getLogger(clazz))
		{
		}

		/// <summary>
		/// Envia el mensaje especificado con el nivel <i>error</i>.
		/// </summary>
		/// <param name="String"> message el mensaje a enviar.
		/// </param>
		[LineNumberTable(new byte[]
		{
			118,
			154,
			172
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void error(string message)
		{
			// A null logger or a disabled level drops the message silently.
			if (logger != null && logger.isEnabledFor(Level.ERROR))
			{
				logger.error(message);
			}
		}

		/// <summary>
		/// Envia el mensaje y la exception especificada con el nivel <i>error</i>.
		/// </summary>
		/// <param name="String">    message el mensaje a enviar.
		/// </param>
		/// <param name="Throwable"> throwable la exception a enviar.
		/// </param>
		[LineNumberTable(new byte[]
		{
			160,
			74,
			154,
			173
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void error(string message, System.Exception throwable)
		{
			// A null logger or a disabled level drops the message and exception silently.
			if (logger != null && logger.isEnabledFor(Level.ERROR))
			{
				logger.error(message, throwable);
			}
		}

		/// <summary>
		/// Envia el mensaje especificado con el nivel <i>wraning</i>.
		/// </summary>
		/// <param name="String"> message el mensaje a enviar.
		/// </param>
		[LineNumberTable(new byte[]
		{
			160,
			92,
			154,
			172
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void warning(string message)
		{
			// A null logger or a disabled WARN level drops the message silently.
			if (logger != null && logger.isEnabledFor(Level.WARN))
			{
				logger.warn(message);
			}
		}

		/// <summary>
		/// Envia el mensaje y la exception especificada con el nivel <i>wraning</i>.
		/// </summary>
		/// <param name="String">    message el mensaje a enviar.
		/// </param>
		/// <param name="Throwable"> throwable la exception a enviar.
		/// </param>
		[LineNumberTable(new byte[]
		{
			160,
			112,
			154,
			173
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void warning(string message, System.Exception throwable)
		{
			// A null logger or a disabled WARN level drops the message and exception silently.
			if (logger != null && logger.isEnabledFor(Level.WARN))
			{
				logger.warn(message, throwable);
			}
		}

		/// <summary>
		/// Envia el mensaje especificado con el nivel <i>info</i>.
		/// </summary>
		/// <param name="String"> message el mensaje a enviar.
		/// </param>
		[LineNumberTable(new byte[]
		{
			160,
			130,
			154,
			172
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void info(string message)
		{
			// A null logger or a disabled INFO level drops the message silently.
			if (logger != null && logger.isEnabledFor(Level.INFO))
			{
				logger.info(message);
			}
		}
	}
}
