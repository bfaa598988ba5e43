/*
 * Writes an EInstitution resource package as a jar and reads its descriptor back. The build method
 * puts a pretty-printed XML descriptor of an EInstitutionResourceInfo in the entry named by
 * RESOURCE_INFO_FILE_NAME. After that it adds the content at eiResourcePath, paired with the
 * info's specification path. Reading asks the base class for the descriptor element and converts
 * it back into an info object. Errors are logged, not thrown.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.packager
{
	public class EInstitutionResourcePackager : global::es.quatavan.welvinia.melbevan.ameli.onp2p.packager.ResourcePackager
	{
		protected internal global::org.apache.log4j.Logger logger;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			54,
			134
		})]
		public EInstitutionResourcePackager()
		{
			// This field and the base field it hides both get the same logger, named after this
			// class.
			this.logger = global::org.apache.log4j.Logger.getLogger(typeof(EInstitutionResourcePackager).FullName);
			base.logger = this.logger;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			81,
			168,
			99,
			162,
			167
		})]
		public virtual global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.EInstitutionResourceInfo getEInstitutionResourceInfoFromPackage(string packagePath)
		{
			// A null element from the base lookup is returned as null, so callers must check
			// before using the result.
			global::org.jdom.Element resourceInfoElement = base.getResourceInfoElement(packagePath);
			if (resourceInfoElement == null)
			{
				return null;
			}
			return global::es.quatavan.welvinia.melbevan.ameli.onp2p.xml.EInstitutionResourceInfoXML.createEInstitutionResourceInfo(resourceInfoElement);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			78,
			231,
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
			102,
			246,
			74,
			230,
			56,
			129,
			114,
			223,
			27,
			225,
			76,
			226,
			55,
			129,
			114,
			223,
			16,
			161
		})]
		public virtual void buildEInstitutionResourcePackageFile(global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.EInstitutionResourceInfo eiResourceInfo, string eiResourcePath, string packagePath)
		{
			try
			{
				// A path that cannot be opened for writing throws FileNotFoundException here,
				// which the outer handler catches; no stream needs closing at that point.
				global::java.io.FileOutputStream fileOutputStream = new global::java.io.FileOutputStream(packagePath);
				global::java.util.jar.JarOutputStream jarOutputStream = null;
				try
				{
					global::org.jdom.output.XMLOutputter xMLOutputter = new global::org.jdom.output.XMLOutputter(global::org.jdom.output.Format.getPrettyFormat());
					jarOutputStream = new global::java.util.jar.JarOutputStream(fileOutputStream);
					global::java.util.jar.JarEntry entry = new global::java.util.jar.JarEntry(RESOURCE_INFO_FILE_NAME);
					jarOutputStream.putNextEntry(entry);
					global::org.jdom.Element element = global::es.quatavan.welvinia.melbevan.ameli.onp2p.xml.EInstitutionResourceInfoXML.toElement(eiResourceInfo);
					// With a null descriptor element the jar holds only an empty first entry.
					if (element != null)
					{
						xMLOutputter.output(element, jarOutputStream);
						// A single packageFile call follows the descriptor, pairing the given
						// resource path with the specification path stored in the info.
						this.packageFile(eiResourcePath, eiResourceInfo.getSpecificationPath(), jarOutputStream);
						jarOutputStream.flush();
						jarOutputStream.close();
					}
				}
				catch (global::java.io.IOException)
				{
					// Write failures end up here and are only logged, so the method returns
					// normally and the caller cannot tell that the package is incomplete.
					if (this.logger.isEnabledFor(global::org.apache.log4j.Level.ERROR))
					{
						this.logger.error(new global::java.lang.StringBuilder().append("The jar output stream for file file: ").append(packagePath).append(" can't be created.").toString());
					}
				}
				finally
				{
					// Runs on every exit from the inner try, including when creating the
					// JarOutputStream failed and jarOutputStream is still null.
					closePackageStreams(jarOutputStream, fileOutputStream);
				}
			}
			catch (global::java.io.FileNotFoundException)
			{
				if (this.logger.isEnabledFor(global::org.apache.log4j.Level.ERROR))
				{
					this.logger.error(new global::java.lang.StringBuilder().append("The package file: ").append(packagePath).append(" can't be created.").toString());
				}
			}
		}
	}
}
