/*
 * Passes generator messages to a log4j Logger at INFO, WARN or ERROR, putting the generator and a
 * colon before each message. Every method first checks that a logger is set and the level is
 * enabled. With a null logger all messages are dropped, and a disabled level skips building the
 * text. The overloads that take an exception hand it to log4j with the message.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	
	using Logger = org.apache.log4j.Logger;
	
	public class Log4jGeneratorListener : java.lang.Object, GeneratorListener
	{
		protected internal Logger logger;
		
		public Log4jGeneratorListener()
		{
			// Takes the runtime class, so a subclass logs under its own class name.
			this.logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
		}
		
		public Log4jGeneratorListener(Logger logger)
		{
			this.logger = logger;
		}
		
		public virtual Logger getLogger()
		{
			return logger;
		}
		
		public virtual void setLogger(Logger logger)
		{
			this.logger = logger;
		}
		
		public virtual void  inform(Generator generator, System.String msg)
		{
			if (logger != null && logger.isEnabledFor(org.apache.log4j.Level.INFO))
			{
				// The generator is appended in its string form: generator text G and message done
				// give G:done.
				logger.info(new java.lang.StringBuilder().append(generator).append(":").append(msg).toString());
			}
		}
		
		public virtual void  warning(Generator generator, System.String msg)
		{
			if (logger != null && logger.isEnabledFor(org.apache.log4j.Level.WARN))
			{
				logger.warn(new java.lang.StringBuilder().append(generator).append(":").append(msg).toString());
			}
		}
		
		public virtual void  warning(Generator generator, System.String msg, System.Exception throwable)
		{
			if (logger != null && logger.isEnabledFor(org.apache.log4j.Level.WARN))
			{
				logger.warn(new java.lang.StringBuilder().append(generator).append(":").append(msg).toString(), throwable);
			}
		}
		
		public virtual void  error(Generator generator, System.String msg)
		{
			if (logger != null && logger.isEnabledFor(org.apache.log4j.Level.ERROR))
			{
				logger.error(new java.lang.StringBuilder().append(generator).append(":").append(msg).toString());
			}
		}
		
		public virtual void  error(Generator generator, System.String msg, System.Exception throwable)
		{
			if (logger != null && logger.isEnabledFor(org.apache.log4j.Level.ERROR))
			{
				logger.error(new java.lang.StringBuilder().append(generator).append(":").append(msg).toString(), throwable);
			}
		}
	}
}
