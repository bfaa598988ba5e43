namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using System;

	/// <summary>
	/// Central entry point: one accessor per model factory, plus construction of whole electronic
	/// institutions.
	/// </summary>
	public class MELBEVANModelFactoriesImpl : java.lang.Object, MELBEVANModelFactories
	{
		/// <summary>
		/// The unique instance of the factory
		/// </summary>
		private static MELBEVANModelFactoriesImpl instance
			= null;

		/// <summary>
		/// Returns the unique instance of the factory 
		/// </summary>
		/// <returns> The unique instance of the factory </returns>
		public static MELBEVANModelFactories getMELBEVANModelFactories()
		{
			// Same unlocked lazy creation as the component factory; concurrent first calls may
			// build more than one instance.
			if (instance == null)
			{
				instance = new MELBEVANModelFactoriesImpl();
			}
			return instance;
		}

		/// <summary>
		/// Constructor for Java
		/// </summary>
		protected internal MELBEVANModelFactoriesImpl() : base()
		{
		}

		/// <summary>
		/// Returns the TypeFactory of the MELBEVANModelFactories 
		/// </summary>
		/// <returns> TypeFactory </returns>
		public virtual TypeFactory getTypeFactory()
		{
			// Each getter delegates to the other factory's own static accessor on every call
			// rather than storing a reference, so all callers share the single instance that
			// factory keeps.
			return TypeFactoryImpl.getTypeFactory();
		}

		/// <summary>
		/// Returns the EIComponentFactory of the MELBEVANModelFactories 
		/// </summary>
		/// <returns> EIComponentFactory </returns>
		public virtual EIComponentFactory getEIComponentFactory()
		{
			// Returns the same object as EIComponentFactoryImpl.getEIComponentFactory, not a new
			// one.
			return EIComponentFactoryImpl.getEIComponentFactory();
		}

		/// <summary>
		/// Returns the InstanceFactory of the MELBEVANModelFactories 
		/// </summary>
		/// <returns> InstanceFactory </returns>
		public virtual InstanceFactory getInstanceFactory()
		{
			return InstanceFactoryImpl.getInstanceFactory();
		}

		/// <summary>
		/// Returns the PatternFactory of the MELBEVANModelFactories 
		/// </summary>
		/// <returns> PatternFactory </returns>
		public virtual PatternFactory getPatternFactory()
		{
			return PatternFactoryImpl.getPatternFactory();
		}

		/// <summary>
		/// Returns the DFComponentFactory of the MELBEVANModelFactories 
		/// </summary>
		/// <returns> DFComponentFactory </returns>
		public virtual DFComponentFactory getDFComponentFactory()
		{
			return DFComponentFactoryImpl.getDFComponentFactory();
		}

		/// <summary>
		/// Returns the PSComponentFactory of the MELBEVANModelFactories 
		/// </summary>
		/// <returns> PSComponentFactory </returns>
		public virtual PSComponentFactory getPSComponentFactory()
		{
			return PSComponentFactoryImpl.getPSComponentFactory();
		}

		/// <summary>
		/// It builds a new electronic institution with no name 
		/// </summary>
		/// <returns> The built electronic institution </returns>
		public virtual ElectronicInstitution buildElectronicInstitution()
		{
			// A new institution is built on every call, and no singleton is kept for it.
			return new ElectronicInstitutionImpl();
		}

		/// <summary>
		/// It builds a new electronic institution with the given name 
		/// </summary>
		/// <param name="name"> Name of the Electronic Institution </param>
		/// <returns> The built electronic institution </returns>
		public virtual ElectronicInstitution buildElectronicInstitution(String name)
		{
			// The name is passed through without checks; any validation belongs to the institution
			// class.
			return new ElectronicInstitutionImpl(name);
		}

		/// <summary>
		/// Returns the SceneTypeComponentFactory of the MELBEVANModelFactories 
		/// </summary>
		/// <returns> SceneTypeComponentFactory </returns>
		public virtual SceneTypeComponentFactory getSceneTypeComponentFactory()
		{
			return SceneTypeComponentFactoryImpl.getSceneTypeComponentFactory();
		}
	}
}
