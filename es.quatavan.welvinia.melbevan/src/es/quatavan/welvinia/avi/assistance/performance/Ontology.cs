/*
 * Builds FunctionInstance message contents and names the functions they carry. Each build method
 * creates a FunctionInstanceImpl under one name constant and adds arguments in call order. start
 * and close carry no arguments, comm carries one string, and val, par and subs each carry a string
 * followed by a List. The order matters because the dispatchers read par's string at index 0 and
 * its list at index 1, and comm's string at index 0.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public class Ontology : Object
	{
		
		
		public Ontology()
		{
		}
		
		
		public static FunctionInstance buildStart()
		{
			return new FunctionInstanceImpl(Ontology.START);
		}
		
		
		public static FunctionInstance buildComm(string argument1)
		{
			FunctionInstanceImpl functionInstance = new FunctionInstanceImpl(Ontology.COMM);
			functionInstance.addArgument(argument1);
			return functionInstance;
		}
		
		
		/// <summary>
		/// For example, buildVal("t", list) yields a function named val with arguments [t, list].
		/// </summary>
		public static FunctionInstance buildVal(string argument1, List argument2)
		{
			FunctionInstanceImpl functionInstance = new FunctionInstanceImpl(Ontology.VAL);
			functionInstance.addArgument(argument1);
			functionInstance.addArgument(argument2);
			return functionInstance;
		}
		
		
		public static FunctionInstance buildClose()
		{
			return new FunctionInstanceImpl(Ontology.CLOSE);
		}
		
		
		/// <summary>
		/// The result has the shape AbstractPAAssistanceProtocolScenePerf.received expects for a
		/// request particle.
		/// </summary>
		public static FunctionInstance buildPar(string argument1, List argument2)
		{
			FunctionInstanceImpl functionInstance = new FunctionInstanceImpl(Ontology.PAR);
			functionInstance.addArgument(argument1);
			functionInstance.addArgument(argument2);
			return functionInstance;
		}
		
		
		public static FunctionInstance buildSubs(string argument1, List argument2)
		{
			FunctionInstanceImpl functionInstance = new FunctionInstanceImpl(Ontology.SUBS);
			functionInstance.addArgument(argument1);
			functionInstance.addArgument(argument2);
			return functionInstance;
		}
		
		
		public const string CLOSE = "close";
		
		
		public const string COMM = "comm";
		
		
		public const string PAR = "par";
		
		
		public const string START = "start";
		
		
		public const string SUBS = "subs";
		
		
		public const string VAL = "val";
	}
}
