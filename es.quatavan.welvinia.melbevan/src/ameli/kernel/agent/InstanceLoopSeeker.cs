/*
 * Detects whether an object graph built from DataTypeInstance, FunctionInstance,
 * ConversationAttribute, SceneMessage and Collection values refers back to one of its own
 * ancestors. The public entry clears the shared instances list and starts a depth-first walk. The
 * general seekForALoopIn dispatches on runtime type, pushes the node onto instances and calls the
 * typed overload, which recurses into each element, argument or member. The instances list
 * therefore holds the current path. A content child is removed once its subtree is searched
 * without finding a loop, so an object reached through separate branches is not reported.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	public class InstanceLoopSeeker:System.Object
	{
		virtual public bool hasAnInstanceLoop(System.Object @object)
		{
            // Locking the seeker serializes calls, since every walk clears and reuses the one
            // instances list.
            lock (this)
            {
                if (@object == null)
                {
                    return false;
                }
                instances.clear();
                return seekForALoopIn(@object);
            }
		}
		
		/// <summary>
		/// Path from the root to the node being searched, compared by reference; the root stays in
		/// it until the next call clears it.
		/// </summary>
		protected internal java.util.List instances;
		
		public InstanceLoopSeeker()
		{
			instances = new java.util.ArrayList();
		}
		
		protected internal virtual bool  seekForALoopIn(System.Object instance)
		{
			if (instance == null)
			{
				return false;
			}
            // Checked before the type dispatch, so meeting any object already on the path ends the
            // search: if A holds B and B holds A, A and B are pushed, then A is found in the list
            // and true is returned.
            if (isReadInstance(instance))
            {
                return true;
            }
			if (instance is es.quatavan.welvinia.melbevan.common.model.DataTypeInstance)
			{
				instances.add(instance);
				return seekForALoopIn((es.quatavan.welvinia.melbevan.common.model.DataTypeInstance) instance);
			}
			else if (instance is es.quatavan.welvinia.melbevan.common.model.FunctionInstance)
			{
				instances.add(instance);
				return seekForALoopIn((es.quatavan.welvinia.melbevan.common.model.FunctionInstance) instance);
			}
			else if (instance is es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)
			{
				instances.add(instance);
				System.Object structure = ((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute) instance).getPerformativeStructure();
				if (seekForALoopIn(structure))
				{
					return true;
				}
				// The structure is removed only if it is a content type, because other values were
				// never pushed.
				if (isContentInstance(structure))
				{
					instances.remove(structure);
				}
				return false;
			}
			else if (instance is es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)
			{
				instances.add(instance);
				System.Object content = ((es.quatavan.welvinia.melbevan.ameli.content.SceneMessage) instance).getContent();
				if (seekForALoopIn(content))
				{
					return true;
				}
				if (isContentInstance(content))
				{
					instances.remove(content);
				}
				return false;
			}
			else if (instance is java.util.Collection)
			{
				instances.add(instance);
				return seekForALoopIn((java.util.Collection) instance);
			}
			// Other values, such as strings or numbers, end the branch without being recorded.
			return false;
		}
		
		protected internal virtual bool  isReadInstance(System.Object instance)
		{
			int size = instances.size();
			for (int i = 0; i < size; i++)
			{
				System.Object outObject = instances.get(i);
				// Reference identity, not equals, decides a revisit, so two equal but distinct
				// objects do not count as a loop.
				if (outObject == instance)
				{
					return true;
				}
			}
			return false;
		}
		
		protected internal virtual bool  seekForALoopIn(es.quatavan.welvinia.melbevan.common.model.DataTypeInstance instance)
		{
			if (instance == null)
			{
				return false;
			}
			//Inspect elements
			System.String[] elements = instance.getElementKeys();
			if (elements != null && elements.Length > 0)
			{
				int length = elements.Length;
				for (int i = 0; i < length; i++)
				{
					//Seek in each element
					System.Object elementValue = instance.getElementValue(elements[i]);
					if (seekForALoopIn(elementValue))
					{
						return true;
					}
					// Removing the finished child keeps only ancestors on the path: if A holds B
					// and C and both hold D, D is pushed and removed under B, so meeting it again
					// under C is not a loop.
					if (isContentInstance(elementValue))
					{
						instances.remove(elementValue);
					}
				}
			}
			return false;
		}
		
		protected internal virtual bool  seekForALoopIn(es.quatavan.welvinia.melbevan.common.model.FunctionInstance instance)
		{
			if (instance == null)
			{
				return false;
			}
			//Inspect arguments
			System.Object[] arguments = instance.getArguments();
			if (arguments != null && arguments.Length > 0)
			{
				int length = arguments.Length;
				for (int i = 0; i < length; i++)
				{
					//Seek in each argument
					if (seekForALoopIn(arguments[i]))
					{
						return true;
					}
					if (isContentInstance(arguments[i]))
					{
						instances.remove(arguments[i]);
					}
				}
			}
			return false;
		}
		
		protected internal virtual bool  seekForALoopIn(java.util.Collection instance)
		{
			if (instance == null || instance.isEmpty())
			{
				return false;
			}
			java.util.Iterator iter = instance.iterator();
			while (iter.hasNext())
			{
				System.Object e = iter.next();
				//Inspect elements
				if (seekForALoopIn(e))
				{
					return true;
				}
				if (isContentInstance(e))
				{
					instances.remove(e);
				}
			}
			return false;
		}
		
		protected internal virtual bool  isContentInstance(System.Object instance)
		{
			// These are exactly the types seekForALoopIn pushes, so this test decides which
			// finished children are removed from the path.
			return instance is es.quatavan.welvinia.melbevan.common.model.DataTypeInstance || instance is es.quatavan.welvinia.melbevan.common.model.FunctionInstance || instance is es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute || instance is es.quatavan.welvinia.melbevan.ameli.content.SceneMessage || instance is java.util.Collection;
		}
	}
}
