/*
 * Writes an agent resource package as a jar and reads its descriptor back.
 * buildAgentResourcePackageFile puts a pretty-printed XML descriptor of an AgentResourceInfo in
 * the entry named by RESOURCE_INFO_FILE_NAME, then adds the agent's binary and source files.
 * getAgentResourceInfoFromPackage gets the descriptor element through the base class and turns it
 * back into an AgentResourceInfo. Failures are logged rather than thrown, so callers cannot tell a
 * failed build from a successful one.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.packager
{
	public class AgentResourcePackager : global::es.quatavan.welvinia.melbevan.ameli.onp2p.packager.ResourcePackager
	{
		protected internal global::org.apache.log4j.Logger logger;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			54,
			134
		})]
		public AgentResourcePackager()
		{
			// This field hides the base class field of the same name, so both fields are set to
			// one logger named after this class.
			this.logger = global::org.apache.log4j.Logger.getLogger(typeof(AgentResourcePackager).FullName);
			base.logger = this.logger;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			90,
			168,
			99,
			162,
			167
		})]
		public virtual global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo getAgentResourceInfoFromPackage(string packagePath)
		{
			// A null element from the base lookup is returned as null instead of being converted,
			// so callers must check for it.
			global::org.jdom.Element resourceInfoElement = base.getResourceInfoElement(packagePath);
			if (resourceInfoElement == null)
			{
				return null;
			}
			return global::es.quatavan.welvinia.melbevan.ameli.onp2p.xml.AgentResourceInfoXML.createAgentResourceInfo(resourceInfoElement);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			81,
			232,
			70,
			176,
			167,
			107,
			135,
			168,
			155,
			161,
			169,
			238,
			69,
			238,
			69,
			102,
			246,
			75,
			230,
			55,
			129,
			114,
			223,
			28,
			225,
			77,
			226,
			55,
			129,
			114,
			223,
			17,
			161
		})]
		public virtual void buildAgentResourcePackageFile(global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo agentResourceInfo, string agentBinaryCodePath, string agentSourceCodePath, string packagePath)
		{
			try
			{
				// Opening the file can throw FileNotFoundException, which the outer catch handles;
				// no other stream is open yet at that point.
				global::java.io.FileOutputStream fileOutputStream = new global::java.io.FileOutputStream(packagePath);
				global::java.util.jar.JarOutputStream jarOutputStream = null;
				try
				{
					global::org.jdom.output.XMLOutputter xMLOutputter = new global::org.jdom.output.XMLOutputter(global::org.jdom.output.Format.getPrettyFormat());
					jarOutputStream = new global::java.util.jar.JarOutputStream(fileOutputStream);
					// The descriptor entry is opened before the XML is built, so it is always the
					// jar's first entry.
					global::java.util.jar.JarEntry entry = new global::java.util.jar.JarEntry(RESOURCE_INFO_FILE_NAME);
					jarOutputStream.putNextEntry(entry);
					global::org.jdom.Element element = global::es.quatavan.welvinia.melbevan.ameli.onp2p.xml.AgentResourceInfoXML.toElement(agentResourceInfo);
					// When the descriptor element is null, nothing more is written.
					if (element != null)
					{
						xMLOutputter.output(element, jarOutputStream);
						// Binary files are added after the descriptor and before the sources; each
						// call pairs a local directory with the path recorded in the info.
						this.packageFiles(agentBinaryCodePath, agentResourceInfo.getBinaryAgentPath(), jarOutputStream);
						this.packageFiles(agentSourceCodePath, agentResourceInfo.getSourceAgentPath(), jarOutputStream);
						jarOutputStream.flush();
						jarOutputStream.close();
					}
				}
				catch (global::java.io.IOException)
				{
					// An IOException from any write is only logged at ERROR level and not
					// rethrown, so the method returns normally.
					if (this.logger.isEnabledFor(global::org.apache.log4j.Level.ERROR))
					{
						this.logger.error(new global::java.lang.StringBuilder().append("The jar output stream for file file: ").append(packagePath).append(" can't be created.").toString());
					}
				}
				finally
				{
					// Runs on every exit from the inner try; jarOutputStream is still null here if
					// the JarOutputStream constructor threw.
					closePackageStreams(jarOutputStream, fileOutputStream);
				}
			}
			catch (global::java.io.FileNotFoundException)
			{
				// Reached when packagePath cannot be opened for writing; this failure is also only
				// logged.
				if (this.logger.isEnabledFor(global::org.apache.log4j.Level.ERROR))
				{
					this.logger.error(new global::java.lang.StringBuilder().append("The package file: ").append(packagePath).append(" can't be created.").toString());
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			105,
			143,
			134,
			102,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			139,
			246,
			69,
			172,
			112,
			118
		})]
		public static void main(string[] args)
		{
			// main packages sample metadata together with the local directories /tmp/agent/bin and
			// /tmp/agent/src into /tmp/pkt.jar. It then reads the descriptor back from that jar
			// and prints it as XML, which shows what survives the round trip.
			global::java.lang.System.@out.println("Hola manito: AgentResourcePackager");
			global::es.quatavan.welvinia.melbevan.ameli.onp2p.packager.AgentResourcePackager agentResourcePackager = new global::es.quatavan.welvinia.melbevan.ameli.onp2p.packager.AgentResourcePackager();
			global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo agentResourceInfo = new global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo();
			agentResourceInfo.setName("resourceInfoName");
			agentResourceInfo.setDescription("my description");
			agentResourceInfo.addTag("tag1");
			agentResourceInfo.addTag("tag2");
			agentResourceInfo.setVersion("version 1.0");
			agentResourceInfo.setAuthor("someuser");
			agentResourceInfo.setHash(12345);
			agentResourceInfo.setBinaryAgentPath("bin");
			agentResourceInfo.setSourceAgentPath("src");
			agentResourceInfo.setAgentMainClassName("es.mi.puto.agente");
			agentResourcePackager.buildAgentResourcePackageFile(agentResourceInfo, "/tmp/agent/bin", "/tmp/agent/src", "/tmp/pkt.jar");
			global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo agentResourceInfoFromPackage = agentResourcePackager.getAgentResourceInfoFromPackage("/tmp/pkt.jar");
			global::org.jdom.output.XMLOutputter xMLOutputter = new global::org.jdom.output.XMLOutputter(global::org.jdom.output.Format.getPrettyFormat());
			global::java.lang.System.@out.println(xMLOutputter.outputString(global::es.quatavan.welvinia.melbevan.ameli.onp2p.xml.AgentResourceInfoXML.toElement(agentResourceInfoFromPackage)));
		}
	}
}
