/*
 * Callback for a flowchart: it executes a list of actions and evaluates a constraint string to
 * true or false.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.controller
{
	public interface ActionsFCListener
	{
		void executeActions(global::java.util.List actions);
		
		bool satisfiedConstraint(string constraint);
	}
}
