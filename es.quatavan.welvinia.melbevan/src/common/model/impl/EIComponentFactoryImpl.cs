namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using System;

	/// <summary>
	/// Factory for the building blocks of an institution specification. Every build method returns
	/// a fresh object on each call, so callers own what they receive and nothing is cached or
	/// shared between calls.
	/// </summary>
	public class EIComponentFactoryImpl : java.lang.Object, EIComponentFactory
	{
		/// <summary>
		/// The unique instance of the factory
		/// </summary>
		private static EIComponentFactoryImpl instance = null;

		/// <summary>
		/// Constructor for Java
		/// </summary>
		protected internal EIComponentFactoryImpl() : base()
		{
		}

		/// <summary>
		/// Returns the unique instance of the factory 
		/// </summary>
		/// <returns> The unique instance of the factory </returns>
		public static EIComponentFactory getEIComponentFactory()
		{
			// Lazy creation without any lock: two threads calling this at the same time can each
			// see null and build separate instances, so one instance per process holds only for
			// single-threaded startup.
			if (instance == null)
			{
				// The constructor is protected internal, so outside this assembly a subclass is
				// the only way to bypass this accessor.
				instance = new EIComponentFactoryImpl();
			}
			return instance;
		}

		/// <summary>
		/// It builds a new ontology with no name 
		/// </summary>
		/// <returns> The built ontology </returns>
		public virtual Ontology buildOntology()
		{
			// The nameless overloads leave naming to the caller, who is expected to set a name
			// later if one is needed.
			return new OntologyImpl();
		}

		/// <summary>
		/// It builds a new ontology with the given name 
		/// </summary>
		/// <param name="name"> Name of the ontology </param>
		/// <returns> The built ontology </returns>
		public virtual Ontology buildOntology(String name)
		{
			// The name is handed to the constructor unchanged, so null or duplicate names are
			// accepted or rejected only as that class decides.
			return new OntologyImpl(name);
		}

		/// <summary>
		/// It builds a new dialogical framework with no name 
		/// </summary>
		/// <returns> The built dialogical framework </returns>
		public virtual DialogicalFramework buildDialogicalFramework()
		{
			return new DialogicalFrameworkImpl();
		}

		/// <summary>
		/// It builds a new dialogical framework with the given name 
		/// </summary>
		/// <param name="name"> Name of the dialogical framework </param>
		/// <returns> The built dialogical framework </returns>
		public virtual DialogicalFramework buildDialogicalFramework(String name)
		{
			return new DialogicalFrameworkImpl(name);
		}

		/// <summary>
		/// It builds a new performative structure with no name 
		/// </summary>
		/// <returns> The built performative structure </returns>
		public virtual PerformativeStructure buildPerformativeStructure()
		{
			return new PerformativeStructureImpl();
		}

		/// <summary>
		/// It builds a new performative structure with the given name 
		/// </summary>
		/// <param name="name"> Name of the performative structure </param>
		/// <returns> The built performative structure </returns>
		public virtual PerformativeStructure buildPerformativeStructure(String name)
		{
			return new PerformativeStructureImpl(name);
		}

		/// <summary>
		/// It builds a new scene type with no name 
		/// </summary>
		/// <returns> The built scene type </returns>
		public virtual SceneType buildSceneType()
		{
			// Scene types are built here rather than through the scene type component factory,
			// which builds the parts inside a scene type.
			return new SceneTypeImpl();
		}

		/// <summary>
		/// It builds a new scene type with the given name 
		/// </summary>
		/// <param name="name"> Name of the Scene Type </param>
		/// <returns> The built scene type </returns>
		public virtual SceneType buildSceneType(String name)
		{
			return new SceneTypeImpl(name);
		}

		/// <summary>
		/// It builds a new illocution scheme with no name 
		/// </summary>
		/// <returns> The built illocution scheme </returns>
		public virtual IllocutionScheme buildIllocutionScheme()
		{
			return new IllocutionSchemeImpl();
		}

		/// <summary>
		/// It builds a new illocution scheme with the given name 
		/// </summary>
		/// <param name="name"> Name of the Illocution Scheme </param>
		/// <returns> The built illocution scheme </returns>
		public virtual IllocutionScheme buildIllocutionScheme(String name)
		{
			return new IllocutionSchemeImpl(name);
		}

		/// <summary>
		/// It builds a new norm with no name 
		/// </summary>
		/// <returns> The built norm </returns>
		public virtual Norm buildNorm()
		{
			return new NormImpl();
		}

		/// <summary>
		/// It builds a new norm with the given name 
		/// </summary>
		/// <param name="name"> Name of the Norm </param>
		/// <returns> The built norm </returns>
		public virtual Norm buildNorm(String name)
		{
			return new NormImpl(name);
		}

		/// <summary>
		/// It builds a new world with no name 
		/// </summary>
		/// <returns> The built world </returns>
		public virtual World buildWorld()
		{
			return new WorldImpl();
		}

		/// <summary>
		/// It builds a new world with the given name 
		/// </summary>
		/// <param name="name"> Name of the World </param>
		/// <returns> The built world </returns>
		public virtual World buildWorld(String name)
		{
			return new WorldImpl(name);
		}
	}

}
