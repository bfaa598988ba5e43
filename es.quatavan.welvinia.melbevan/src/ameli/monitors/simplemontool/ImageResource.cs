/*
 * One shared instance, created lazily by getInstance, serves every icon request. getImageIcon
 * looks a key up in its map first. Only on a miss does it resolve the key to a URL through the
 * resource bundle, build the ImageIcon and store it, so later calls for that key return the same
 * object.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using javax.swing;
	using es.quatavan.welvinia.renvilor.properties;

	/// <summary>
	/// The icons of the monitoring tool. Each constant is the key, in this class's resource
	/// bundle, of the image file of the icon; an icon is loaded once and then kept.
	/// </summary>
	public class ImageResource : java.lang.Object
	{
		/// <summary>
		/// Each constant's value is its own name, and that string must be a key in the bundle or
		/// getImageIcon throws; an icon and its _DISABLED form are separate keys, each with its own
		/// image.
		/// </summary>
		public const string AGENT = "AGENT";
		public const string AGENTS = "AGENTS";
		public const string AGENT_DISABLED = "AGENT_DISABLED";
		public const string AGENT_ENTERED = "AGENT_ENTERED";
		public const string AGENT_EXITED = "AGENT_EXITED";
		public const string AND = "AND";
		public const string AND_DISABLED = "AND_DISABLED";
		public const string CHANGED_PROPERTY = "CHANGED_PROPERTY";
		public const string EINSTITUTION = "EINSTITUTION";
		public const string EINSTITUTION_DISABLED = "EINSTITUTION_DISABLED";
		public const string FEDERATION = "FEDERATION";
		public const string FEDERATION_DISABLED = "FEDERATION_DISABLED";
		public const string MEDIA_FWD = "MEDIA_FWD";
		public const string MEDIA_NEXT = "MEDIA_NEXT";
		public const string MEDIA_PAUSE = "MEDIA_PAUSE";
		public const string MEDIA_PLAY = "MEDIA_PLAY";
		public const string MEDIA_REC = "MEDIA_REC";
		public const string MEDIA_REW = "MEDIA_REW";
		public const string MEDIA_TIME_STAMP = "MEDIA_TIME_STAMP";
		public const string MESSAGE_SAID = "MESSAGE_SAID";
		public const string MESSAGE_SAID_FAILED = "MESSAGE_SAID_FAILED";
		public const string MONTOOL = "MONTOOL";
		public const string MOVE_TO_SCENES = "MOVE_TO_SCENES";
		public const string MOVE_TO_SCENES_FAILED = "MOVE_TO_SCENES_FAILED";
		public const string MOVE_TO_TRANSITION_FAILED = "MOVE_TO_TRANSITION_FAILED";
		public const string NEW_TASK = "NEW_TASK";
		public const string OR = "OR";
		public const string OR_DISABLED = "OR_DISABLED";
		public const string ORX = "ORX";
		public const string ORX_DISABLED = "ORX_DISABLED";
		public const string PERFORMATIVE_STRUCTURE = "PERFORMATIVE_STRUCTURE";
		public const string PERFORMATIVE_STRUCTURE_DISABLED = "PERFORMATIVE_STRUCTURE_DISABLED";
		public const string PLATFORM = "PLATFORM";
		public const string PLATFORM_DISABLED = "PLATFORM_DISABLED";
		public const string PROPERTY_GROUP = "PROPERTY_GROUP";
		public const string PROTOCOL = "PROTOCOL";
		public const string PROTOCOL_DISABLED = "PROTOCOL_DISABLED";
		public const string SCENE = "SCENE";
		public const string SCENE_DISABLED = "SCENE_DISABLED";
		public const string STATE = "STATE";
		public const string STAY_AND_GO = "STAY_AND_GO";
		public const string SYNCHRONIZED = "SYNCHRONIZED";
		public const string TASK_DISABLED = "TASK_DISABLED";
		public const string TIMEOUT = "TIMEOUT";
		public const string UDTLOGO = "UDTLOGO";
		public const string WELVINIA_LOGO = "WELVINIA_LOGO";
		public const string WORLD_PROPERTY_GROUP = "WORLD_PROPERTY_GROUP";

		/// <summary>
		/// Null until the first getInstance call; it is written only inside the lock there.
		/// </summary>
		private static ImageResource instance;

		/// <summary>
		/// Built from the ImageResource class literal rather than getClass(), so a subclass still
		/// reads ImageResource's bundle.
		/// </summary>
		protected internal DoubleResourceBundle properties;

		/// <summary>
		/// Maps a key to its loaded ImageIcon; getImageIcon reads and writes it only while holding
		/// a lock on the map.
		/// </summary>
		protected internal java.util.HashMap images;

		/// <summary>
		/// Protected, so outside subclasses the only way to an instance is getInstance.
		/// </summary>
		protected internal ImageResource()
		{
			properties = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ImageResource>.Value);
			images = new java.util.HashMap();
		}

		public static ImageResource getInstance()
		{
			// Locking on the type makes check-and-create one step, so two threads making the first
			// call at once get the same instance.
			lock (typeof(ImageResource))
			{
				if (instance == null)
				{
					instance = new ImageResource();
				}
				return instance;
			}
		}

		/// <summary>
		/// The icon of a key; a key without an image fails with MissingResourceException.
		/// </summary>
		public virtual ImageIcon getImageIcon(string key)
		{
			// The lock covers both the lookup and the put, so two threads cannot load the same key
			// twice.
			lock (images)
			{
				ImageIcon imageIcon = (ImageIcon)images.get(key);
				if (imageIcon == null)
				{
					java.net.URL imageResource = properties.getResource(key);
					// Nothing is cached on failure, so a later call with the same key tries the
					// bundle again and throws again.
					if (imageResource == null)
					{
						throw new java.util.MissingResourceException("Can't obtain the image icon for \"" + key + "\".", properties.getBaseName(), key);
					}
					imageIcon = new ImageIcon(imageResource);
					images.put(key, imageIcon);
				}
				return imageIcon;
			}
		}
	}
}
