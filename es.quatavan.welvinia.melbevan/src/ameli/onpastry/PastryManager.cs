/*
 * Declares starting and stopping Pastry, registering ElementHandlers under a string, and root and
 * mirror configuration checks for each handler and string. It also covers node time and timeout
 * values, and passing untyped objects to subscribers or to a given node. register returns an
 * untyped object, while unregister returns a bool. getSchedulerClass returns a java.lang.Class
 * whose Signature gives it a wildcard generic type.
 */
using System;
using IKVM.Attributes;
using java.lang;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	
	
	public interface PastryManager
	{
		bool isPastryStarted();

		bool startPastry();

		object register(global::es.quatavan.welvinia.melbevan.ameli.onpastry.ElementHandler eh, string str);

		bool isConfiguredAsRoot(global::es.quatavan.welvinia.melbevan.ameli.onpastry.ElementHandler eh, string str);

		object getRootNodeId();

		void informSubscribers(object t, object sc);

		bool isConfiguredAsMirror(global::es.quatavan.welvinia.melbevan.ameli.onpastry.ElementHandler eh, string str);

		bool hasNeighbors();

		long getWaitForRootTime();

		bool unregister(global::es.quatavan.welvinia.melbevan.ameli.onpastry.ElementHandler eh);

		int getRegisteredHandlersCount();

		bool stopPastry();

		long getNodeTime();

		void informTo(object i, object tm);

		long getReceiveTimeout();

		[Signature("(Les/quatavan/welvinia/melbevan/ameli/onpastry/ElementHandler;Ljava/lang/String;)Ljava/lang/Class<*>;")]
		global::java.lang.Class getSchedulerClass(global::es.quatavan.welvinia.melbevan.ameli.onpastry.ElementHandler eh, string str);
	}
}
