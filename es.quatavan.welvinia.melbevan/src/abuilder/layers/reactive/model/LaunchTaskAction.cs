/*
 * A task action that names a task to launch, alongside the location and scene inherited from
 * TaskAction. Its constructors take a generator, a location and scene, nothing, or another
 * LaunchTaskAction to copy.
 */
using System.Text;
using StringBuilder=java.lang.StringBuilder;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
    public class LaunchTaskAction : TaskAction
    {
        protected internal string task;

        public LaunchTaskAction(TaskActionGenerator generator, string task) : base(generator)
        {
            this.task = task;
        }


        public virtual string getTask()
        {
            return task;
        }


        public virtual void setTask(string task)
        {
            this.task = task;
        }


        public LaunchTaskAction() : base()
        {
            task = null;
        }


        public LaunchTaskAction(string location, string scene, string task) : base(location, scene)
        {
            this.task = task;
        }


        /// <summary>
        /// A null source leaves task at the null set by the empty constructor.
        /// </summary>
        public LaunchTaskAction(LaunchTaskAction action) : this()
        {
            if (action != null)
            {
                task = action.getTask();
            }
        }


        /// <summary>
        /// Prints location, scene and task in one parenthesized line, with null fields shown as the
        /// word null.
        /// </summary>
        public override string toString()
        {
            return (new StringBuilder()).append("(LaunchTaskAction location: ").append(location).append(", ").append("scene: ").append(scene).append(", ").append("task: ").append(task).append(")").toString();
        }


    }

}
