/*
 * Defines a serializable set of project properties that reuses the application property type
 * unchanged and adds fixed key strings for describing a project, such as name, author, headers,
 * Java settings, directory and libraries.
 */
namespace es.quatavan.welvinia.renvilor.generator
{
	[global::System.Serializable]
	public class ProjectInformation : global::es.quatavan.welvinia.renvilor.app.ApplicationProperties
	{
		private const long serialVersionUID = 1L;
		/// <summary>
		/// Each constant is a fixed key string, so changing a value changes which stored entry
		/// callers reach.
		/// </summary>
		public const global::System.String NAME = "name";
		public const global::System.String DESCRIPTION = "description";
		public const global::System.String AUTHOR = "author";
		public const global::System.String AUTHOR_HEADER = "authorHeader";
		public const global::System.String LICENSE_HEADER = "licenseHeader";
		public const global::System.String WEB = "web";
		public const global::System.String JAVA_VERSION = "javaVersion";
		public const global::System.String JAVA_PACKAGE = "javaPackage";
		public const global::System.String DIRECTORY = "directory";
		public const global::System.String LIBRARIES = "libraries";

		/// <summary>
		/// Adds no setup of its own, so the instance starts empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 75, 134 })]
		public ProjectInformation()
		{
		}

		/// <summary>
		/// Passes the serialized data straight to the base type, since this class declares no state
		/// of its own.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected ProjectInformation(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context)
		{
		}
	}
}
