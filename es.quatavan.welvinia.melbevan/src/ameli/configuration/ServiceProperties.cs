/*
 * Holds the class name and arguments of one service. setProperties reads them from a service
 * element and toElement writes them back. Configurator.build(ServiceProperties) uses them to
 * create and configure the service. Equality compares the class name and the arguments, while the
 * hash uses only the class name, so equal objects always hash alike.
 */
using java.io;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
	/// <summary>
	/// A service of a platform, federation or institution: the name of its class and the
	/// arguments it is configured with, as
	/// <c>&lt;service class="a.b.C"&gt;&lt;arg&gt;-xml&lt;/arg&gt;…&lt;/service&gt;</c>.
	/// </summary>
	public class ServiceProperties : DefaultProperties
	{
		public const string SERVICE = "service";
		public const string CLASS = "class";
		public const string ARG = "arg";

		/// <summary>
		/// When null, toElement gives null and Configurator builds no service.
		/// </summary>
		protected internal string serviceClassName;

		/// <summary>
		/// May be null. equals treats it as empty and toString prints it as "[]".
		/// </summary>
		protected internal string[] args;

		public ServiceProperties() : this((string)null, null)
		{
		}

		/// <summary>
		/// A null class gives a null class name.
		/// </summary>
		public ServiceProperties(java.lang.Class serviceClass, string[] args) : this(serviceClass == null ? null : serviceClass.getName(), args)
		{
		}

		public ServiceProperties(string serviceClassName, string[] args)
		{
			this.serviceClassName = serviceClassName;
			// The array is stored as passed, so later changes to the caller's array show here.
			this.args = args;
		}

		public virtual string getServiceClassName()
		{
			return serviceClassName;
		}

		public virtual void setServiceClassName(string serviceClassName)
		{
			this.serviceClassName = serviceClassName;
		}

		public virtual string[] getArgs()
		{
			return args;
		}

		public virtual void setArgs(string[] args)
		{
			this.args = args;
		}

		public override Element toElement()
		{
			if (serviceClassName == null)
			{
				return null;
			}
			Element element = new Element(SERVICE);
			element.setAttribute(CLASS, serviceClassName);
			// Null arguments write no arg children. Otherwise each argument becomes its own arg
			// child, in order.
			for (int i = 0; args != null && i < args.Length; i++)
			{
				element.addContent(new Element(ARG).setText(args[i]));
			}
			return element;
		}

		public override bool setProperties(Element element, File directory)
		{
			// A service element without a class attribute is rejected. The directory is not used
			// here.
			if (element == null || !SERVICE.Equals(element.getName()) || element.getAttributeValue(CLASS) == null)
			{
				return false;
			}
			// Both the class name and the arguments are trimmed, e.g. " -xml " is read as "-xml".
			serviceClassName = element.getAttributeValue(CLASS).Trim();
			List children = element.getChildren(ARG);
			// An element with no arg children gives an empty array, not null.
			args = new string[children.size()];
			for (int i = 0; i < args.Length; i++)
			{
				args[i] = ((Element)children.get(i)).getTextTrim();
			}
			return true;
		}

		/// <summary>
		/// Same class name and same arguments (a null and an empty argument list are equal).
		/// </summary>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (!(@object is ServiceProperties))
			{
				return false;
			}
			ServiceProperties other = (ServiceProperties)@object;
			string[] otherArgs = other.getArgs();
			// Arrays.equals compares element by element in order, so the same arguments in another
			// order are not equal.
			return (serviceClassName == null ? other.getServiceClassName() == null : serviceClassName.Equals(other.getServiceClassName()))
				&& Arrays.equals(args == null ? new string[0] : args, otherArgs == null ? new string[0] : otherArgs);
		}

		public override int hashCode()
		{
			// 1 for a null class name; the arguments are left out, so this stays consistent with
			// equals.
			return serviceClassName == null ? 1 : java.lang.String.instancehelper_hashCode(serviceClassName);
		}

		public override string toString()
		{
			// E.g. class "a.b.C" with arguments {"-xml"} gives "a.b.C[-xml]", and with null
			// arguments gives "a.b.C[]".
			return new java.lang.StringBuilder().append(serviceClassName).append(args == null ? "[]" : java.lang.Object.instancehelper_toString(Arrays.asList(args))).toString();
		}
	}
}
