using es.quatavan.welvinia.melbevan.abuilder.generators.performance;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
	/// <summary>
	/// What a reactive task does when its agent enters or exits a scene ("enteredScene" or
	/// "exitedScene" location), if the constraints (expressions) hold.
	/// </summary>
	public abstract class TaskAction : java.lang.Object
	{
		protected internal string location;

		protected internal string scene;

		protected internal java.util.List constraints;

		protected internal TaskAction()
		{
			constraints = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}

		protected internal TaskAction(string location, string scene) : this()
		{
			this.location = location;
			this.scene = scene;
		}

		/// <summary>
		/// Takes location, scene and constraints of the task action generator it is modelled on.
		/// </summary>
		protected internal TaskAction(TaskActionGenerator generator) : this()
		{
			if (generator != null)
			{
				location = generator.getLocation();
				scene = generator.getScene();
				if (generator.getConstraints() != null)
				{
					constraints.addAll(generator.getConstraints());
				}
			}
		}

		public virtual string getLocation()
		{
			return location;
		}

		public virtual void setLocation(string location)
		{
			this.location = location;
		}

		public virtual string getScene()
		{
			return scene;
		}

		public virtual void setScene(string scene)
		{
			this.scene = scene;
		}

		public virtual java.util.List getConstraints()
		{
			return constraints;
		}
	}
}
