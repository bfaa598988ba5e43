/*
 * Declares a listener that a Generator reports to at three levels (inform, warning, error), plus a
 * task action that must return a clone of itself.
 */
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public interface GeneratorListener
	{
		void inform(Generator g, String str);
		void warning(Generator g, String str);
		void warning(Generator g, String str, Exception t);
		void error(Generator g, String str);
		void error(Generator g, String str, Exception t);
	}
	
	public interface TaskAction : 
		java.lang.Cloneable.__Interface
	{
			Object clone();
	}
}
