/*
 * Loads and caches the editor's icons on first use. One shared instance holds the ImageResource
 * bundle and a map from key to icon. The first getImageIcon call for a key reads the image
 * location from the bundle, builds the icon and stores it, and later calls for that key are served
 * from the map.
 */
namespace es.quatavan.welvinia.melbevan.islander
{
	using javax.swing;
	using es.quatavan.welvinia.renvilor.properties;

	/// <summary>
	/// The icons of the editor, loaded once each from the image paths of the ImageResource
	/// bundle (key = one of the constants, or another key the bundle lists).
	/// </summary>
	public class ImageResource : java.lang.Object
	{
		/// <summary>
		/// Each value is the bundle key that getImageIcon looks up, not the constant's name;
		/// SCENE_16, for example, looks up "scene16".
		/// </summary>
		public const string SCENE_16 = "scene16";
		public const string ELECTRONICINSTITUTION_16 = "ELECTRONICINSTITUTION_16";
		public const string PERFORMATIVESTRUCTURE_16 = "performativeStructure16";
		public const string FRAMEWORK_16 = "framework16";
		public const string ONTOLOGY_16 = "ONTOLOGY_16";
		public const string NORM_16 = "NORM_16";
		public const string ILLOCUTIONSCHEME_16 = "ILLOCUTIONSCHEME_16";
		public const string WORLD_16 = "WORLD_16";
		public const string ROLE_16 = "ROLE_16";
		public const string INTERNAL_ROLE_16 = "INTERNAL_ROLE_16";
		public const string EXTERNAL_ROLE_16 = "EXTERNAL_ROLE_16";
		public const string ROLERELATION_16 = "ROLERELATION_16";
		public const string STATE_16 = "STATE_16";
		public const string ROOT_STATE_16 = "ROOT_STATE_16";
		public const string OUTPUT_STATE_16 = "OUTPUT_STATE_16";
		public const string STATETOSTATE_16 = "STATETOSTATE_16";
		public const string ROOT_SCENE_TYPE_16 = "ROOT_SCENE_TYPE_16";
		public const string OUTPUT_SCENE_TYPE_16 = "OUTPUT_SCENE_TYPE_16";
		public const string INNERSCENE_16 = "INNERSCENE_16";
		public const string INNERTRANSITION_16 = "INNERTRANSITION_16";
		public const string INNER_AND_TRANSITION_16 = "INNER_AND_TRANSITION_16";
		public const string INNER_OR_TRANSITION_16 = "INNER_OR_TRANSITION_16";
		public const string INNER_ORX_TRANSITION_16 = "INNER_ORX_TRANSITION_16";
		public const string SCENETOTRANSITION_16 = "SCENETOTRANSITION_16";
		public const string TRANSITIONTOSCENE_16 = "TRANSITIONTOSCENE_16";
		public const string TYPEDEF_16 = "TYPEDEF_16";
		public const string DATATYPEDEF_16 = "DATATYPEDEF_16";
		public const string FUNCTIONDEF_16 = "FUNCTIONDEF_16";
		public const string PS_TYPE_16 = "PS_TYPE_16";
		public const string UDTLOGO = "UDTLOGO";

		private static ImageResource instance;

		protected internal DoubleResourceBundle properties;

		/// <summary>
		/// Maps key strings to icons already built; only getImageIcon fills it.
		/// </summary>
		protected internal java.util.HashMap images;

		protected internal ImageResource()
		{
			properties = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ImageResource>.Value);
			images = new java.util.HashMap();
		}

		public static ImageResource getInstance()
		{
			// Creation runs under a lock on the class type, so concurrent first calls still end
			// with one instance shared by all callers.
			lock (typeof(ImageResource))
			{
				if (instance == null)
				{
					instance = new ImageResource();
				}
				return instance;
			}
		}

		public virtual ImageIcon getImageIcon(string key)
		{
			// The check and the insertion run under the map's lock, so two threads asking for the
			// same new key build its icon once.
			lock (images)
			{
				ImageIcon imageIcon = (ImageIcon)images.get(key);
				if (imageIcon == null)
				{
					java.net.URL imageResource = properties.getResource(key);
					// When no location is found, the method throws and caches nothing, so a later
					// call with the same key tries the bundle again.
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
