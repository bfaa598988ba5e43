/*
 * Creates an InstitutionLink that pairs an agent with the shared agent and institution codec
 * instances, then asks BasicLinks to attach a plain or SSL socket's streams to it. Each factory
 * returns the link only when that attachment succeeds, and null otherwise, so callers must check
 * for null.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using java.io;
using java.lang;
using java.net;
using javax.net.ssl;


namespace es.quatavan.welvinia.melbevan.ameli.links
{
	public class BasicInstitutionLinks : java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			53, 241, 71, 163, 106, 
			130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static InstitutionLink getSocketInstitutionLink(string host, int port, AgentInterface agent)
		{
			InstitutionLink institutionLink = new InstitutionLink(AbstractAgentCodec.getInstance(), AbstractInstitutionCodec.getInstance(), agent);
			// A null host reaches putSocket unchanged and is treated there as localhost; on
			// failure the new link is discarded.
			if (BasicLinks.putSocket(host, port, institutionLink))
			{
				return institutionLink;
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			100, 241, 71, 163, 106, 
			130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static InstitutionLink getSSLInstitutionLink(string host, int port, AgentInterface agent)
		{
			InstitutionLink institutionLink = new InstitutionLink(AbstractAgentCodec.getInstance(), AbstractInstitutionCodec.getInstance(), agent);
			// putSSL prints the stack trace of any failure itself, so here a failure shows up only
			// as null.
			if (BasicLinks.putSSL(host, port, institutionLink))
			{
				return institutionLink;
			}
			return null;
		}

		[LineNumberTable(63)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicInstitutionLinks()
		{
		}
	}
}
