namespace es.quatavan.welvinia.melbevan.common.formatters
{
	using DFComponent = es.quatavan.welvinia.melbevan.common.model.DFComponent;
	using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
	using EIComponent = es.quatavan.welvinia.melbevan.common.model.EIComponent;
	using MELBEVANModelFactories = es.quatavan.welvinia.melbevan.common.model.MELBEVANModelFactories;
	using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using Norm = es.quatavan.welvinia.melbevan.common.model.Norm;
	using PSComponent = es.quatavan.welvinia.melbevan.common.model.PSComponent;
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using SceneType = es.quatavan.welvinia.melbevan.common.model.SceneType;
	using World = es.quatavan.welvinia.melbevan.common.model.World;

	/// <summary>
	/// Provides methods to build specialized <seealso cref="common.formatters.XMLModelFormatter"/>s.
	/// </summary>
	public class XMLEIDEModelFormatterFactory
	{

		/// <summary>
		/// <seealso cref="MELBEVANModelFactories"/>.
		/// </summary>
		protected internal MELBEVANModelFactories factories;

		/// <summary>
		/// Provides methods to format and read <seealso cref="Instance"/>s.
		/// </summary>
		protected internal XMLInstanceFormatter instanceFormatter = null;

		/// <summary>
		/// Provides methods to format and read <seealso cref="Type"/>s.
		/// </summary>
		protected internal XMLTypeFormatter typeFormatter = null;

		/// <summary>
		/// Provides methods to format and read <seealso cref="Pattern"/>s.
		/// </summary>
		protected internal XMLPatternFormatter patternFormatter = null;

		/// <summary>
		/// Provides methods to format and read <seealso cref="NamedComponent"/>s.
		/// </summary>
		protected internal XMLEIComponentFormatter eIComponentFormatter = null;

		/// <summary>
		/// Provides methods to format and read <seealso cref="DFComponent"/>s.
		/// </summary>
		protected internal XMLDFComponentFormatter dfComponentFormatter = null;

		/// <summary>
		/// Provides methods to format and read <seealso cref="PSComponent"/>s.
		/// </summary>
		protected internal XMLPSComponentFormatter psComponentFormatter = null;

		/// <summary>
		/// Provides methods to format and read <seealso cref="SceneType"/> <seealso cref="NamedComponent"/>s.
		/// </summary>
		protected internal XMLSceneTypeComponentFormatter sceneTypeComponentFormatter = null;

		/// <summary>
		/// Constructs a <code>ModelFormatterFactory</code> for the specified <seealso cref="MELBEVANModelFactories"/>.
		/// </summary>
		/// <param name="factories"> the <seealso cref="MELBEVANModelFactories"/>. </param>
		public XMLEIDEModelFormatterFactory(MELBEVANModelFactories factories)
		{
			// Goes through the virtual setter, so an override in a subclass also runs here, before
			// the subclass constructor body has run.
			this.setFactories(factories);

			// Every formatter starts unbuilt. Each getter creates its own on first request and
			// then keeps it for the life of this factory.
			this.instanceFormatter = null;
			this.typeFormatter = null;
			this.patternFormatter = null;
			this.eIComponentFormatter = null;
			this.dfComponentFormatter = null;
			this.psComponentFormatter = null;
			this.sceneTypeComponentFormatter = null;
		}

		/// <summary>
		/// Returns the valid <seealso cref="XMLPatternFormatter"/>.
		/// </summary>
		/// <returns> the valid <seealso cref="XMLPatternFormatter"/>. </returns>
		public virtual XMLPatternFormatter getXMLPatternFormatter()
		{
			// This formatter takes no context, so one instance is built on the first call and
			// returned unchanged afterwards.
			if (this.patternFormatter == null)
			{
				this.patternFormatter = new XMLPatternFormatter(this);
			}
			return this.patternFormatter;
		}


		/// <summary>
		/// Returns the valid <seealso cref="XMLInstanceFormatter"/>.
		/// </summary>
		/// <returns> the valid <seealso cref="XMLInstanceFormatter"/>. </returns>
		public virtual XMLInstanceFormatter getXMLInstanceFormatter()
		{
			// Built once on first request; later calls return the same instance.
			if (this.instanceFormatter == null)
			{
				this.instanceFormatter = new XMLInstanceFormatter(this);
			}
			return this.instanceFormatter;
		}


		/// <summary>
		/// Returns the valid <seealso cref="XMLTypeFormatter"/>.
		/// </summary>
		/// <param name="ontology">        the <seealso cref="Ontology"/> where <seealso cref="Type"/>s will be defined. </param>
		/// <returns> the valid <seealso cref="XMLTypeFormatter"/>. </returns>
		public virtual XMLTypeFormatter getXMLTypeFormatter(es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// One XMLTypeFormatter is shared by all callers. Later calls only rebind its ontology,
			// so a formatter obtained earlier now works against the ontology passed last, which
			// may be null.
			if (this.typeFormatter == null)
			{
				this.typeFormatter = new XMLTypeFormatter(ontology, this);

			}
			else
			{
				this.typeFormatter.setOntology(ontology);
			}
			return this.typeFormatter;
		}

		/// <summary>
		/// Returns the valid <seealso cref="MELBEVANModelFactories"/>.
		/// </summary>
		/// <returns> the valid <seealso cref="MELBEVANModelFactories"/>. </returns>
		public virtual MELBEVANModelFactories getFactories()
		{
			return this.factories;
		}

		/// <summary>
		/// Returns the valid <seealso cref="XMLDFComponentFormatter"/>.
		/// </summary>
		/// <param name="dialogicalFramework"> the <seealso cref="DialogicalFramework"/> of the <seealso cref="DFComponent"/>. </param>
		/// <returns> the valid <seealso cref="XMLDFComponentFormatter"/>. </returns>
		public virtual XMLDFComponentFormatter getXMLDFComponentFormatter(DialogicalFramework dialogicalFramework)
		{
			// Shared instance. Reuse replaces its dialogical framework, so interleaved callers
			// must fetch it again before each use.
			if (this.dfComponentFormatter == null)
			{
				this.dfComponentFormatter = new XMLDFComponentFormatter(dialogicalFramework, this);
			}
			else
			{
				this.dfComponentFormatter.setDialogicalFramework(dialogicalFramework);
			}
			return this.dfComponentFormatter;
		}

		/// <summary>
		/// Returns the valid <seealso cref="XMLPSComponentFormatter"/>.
		/// </summary>
		/// <param name="performativeStructure"> the <seealso cref="PerformativeStructure"/> of the <seealso cref="PSComponent"/>. </param>
		/// <param name="eInstitution">    the <seealso cref="ElectronicInstitution"/> of the <seealso cref="PSComponent"/>. </param>
		/// <returns> the valid <seealso cref="XMLPSComponentFormatter"/>. </returns>
		public virtual XMLPSComponentFormatter getXMLPSComponentFormatter(PerformativeStructure performativeStructure, ElectronicInstitution eInstitution)
		{
			// On reuse both the performative structure and the institution are rebound. The shared
			// instance always reflects the most recent call.
			if (this.psComponentFormatter == null)
			{
				this.psComponentFormatter = new XMLPSComponentFormatter(performativeStructure,eInstitution, this);
			}
			else
			{
				this.psComponentFormatter.setPerformativeStructure(performativeStructure);
				this.psComponentFormatter.setElectronicInstitution(eInstitution);
			}
			return this.psComponentFormatter;
		}

		/// <summary>
		/// Returns the valid <seealso cref="XMLSceneTypeComponentFormatter"/>.
		/// </summary>
		/// <param name="sceneType"> the <seealso cref="SceneType"/> of the <seealso cref="NamedComponent"/>. </param>
		/// <param name="eInstitution">  the <seealso cref="ElectronicInstitution"/> of the <seealso cref="NamedComponent"/>. </param>
		/// <returns> the valid <seealso cref="XMLSceneTypeComponentFormatter"/>. </returns>
		public virtual XMLSceneTypeComponentFormatter getXMLSceneTypeComponentFormatter(SceneType sceneType, ElectronicInstitution eInstitution)
		{
			// Same sharing rule as the other getters: the scene type and institution of the last
			// call win.
			if (this.sceneTypeComponentFormatter == null)
			{
				this.sceneTypeComponentFormatter = new XMLSceneTypeComponentFormatter(sceneType, eInstitution, this);
			}
			else
			{
				this.sceneTypeComponentFormatter.setSceneType(sceneType);
				this.sceneTypeComponentFormatter.setEInstitution(eInstitution);
			}
			return this.sceneTypeComponentFormatter;
		}

		/// <summary>
		/// Sets the <seealso cref="MELBEVANModelFactories"/>.
		/// </summary>
		/// <param name="factories"> the <seealso cref="MELBEVANModelFactories"/>. </param>
		public virtual void setFactories(MELBEVANModelFactories factories)
		{
			// Formatters already cached are not discarded when the factories change.
			this.factories = factories;
		}

		/// <summary>
		/// Returns the valid <seealso cref="XMLEIComponentFormatter"/>.
		/// </summary>
		/// <param name="eInstitution">    the <seealso cref="ElectronicInstitution"/> of the <seealso cref="NamedComponent"/>. </param>
		/// <returns> the valid <seealso cref="XMLEIComponentFormatter"/>. </returns>
		public virtual XMLEIComponentFormatter getXMLEIComponentFormatter(ElectronicInstitution eInstitution)
		{
			// Shared instance. Each call rebinds it to the given institution, so formatting two
			// institutions must not overlap.
			if (this.eIComponentFormatter == null)
			{
				this.eIComponentFormatter = new XMLEIComponentFormatter(eInstitution, this);
			}
			else
			{
				this.eIComponentFormatter.setEInstitution(eInstitution);
			}
			return this.eIComponentFormatter;
		}
	}

}
