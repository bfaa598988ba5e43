/*
 * Checks a said scene message against the illocution pattern of its message action and collects
 * what the message puts into the pattern's variables. matching tests the parts in a fixed order
 * (particle, sender role then name, receiver role then name, content) and throws at the first part
 * that fails. Each part goes through match, which walks the pattern tree recursively. Every
 * capture is recorded by put into one results list that is shared across all parts, so a variable
 * seen in the sender and again in the content must carry the same value in both places.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.common.model;
	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;

	/// <summary>
	/// The illocution pattern of one message action of a scene, as an agent sees it: matching a
	/// said message against it gives what the message puts in each of the pattern's variables
	/// (MatchVariable for ?x, MatchBound for !x), in pattern order; a message the pattern does not
	/// take throws a MatchingException with the reason of the first part that differs (particle,
	/// sender or receiver name and role, content), as the scene itself refuses it.
	/// </summary>
	public class SceneMessagePattern : java.lang.Object
	{
		protected internal SceneMessageAction action;

		public SceneMessagePattern(SceneMessageAction action)
		{
			this.action = action;
		}

		public virtual SceneMessageAction getAction()
		{
			return action;
		}

		public virtual IllocutionPattern getPattern()
		{
			return action.getMessagePattern();
		}

		public virtual List matching(SceneMessage message)
		{
			// A message action with no pattern refuses every message; a pattern with no particle,
			// sender, receiver or content leaves that part unchecked.
			IllocutionPattern pattern = getPattern();
			List results = new ArrayList();
			if (pattern == null) throw new MatchingException(Reason.UNDEFINED_MSG);
			if (pattern.getIllocutionParticle() != null && !java.lang.String.instancehelper_equals(pattern.getIllocutionParticle(), message.getParticle())) throw new MatchingException(Reason.DIFFERENT_PARTICLE);
			// When the message has no sender or receiver, null is matched. Only a variable or
			// bound pattern, which binds null, or an instance pattern "all" accepts it.
			AgentAttribute sender = message.getSender(), receiver = message.getReceiver();
			if (pattern.getSender() != null)
			{
				// Role is checked before name, so a message wrong in both is refused with the role
				// reason.
				if (!match(pattern.getSender().getAgentRole(), sender != null ? sender.getRole() : null, results)) throw new MatchingException(Reason.BAD_SENDER_ROLE);
				if (!match(pattern.getSender().getAgentName(), sender != null ? sender.getName() : null, results)) throw new MatchingException(Reason.BAD_SENDER_NAME);
			}
			if (pattern.getReceiver() != null)
			{
				if (!match(pattern.getReceiver().getAgentRole(), receiver != null ? receiver.getRole() : null, results)) throw new MatchingException(Reason.BAD_RECEIVER_ROLE);
				if (!match(pattern.getReceiver().getAgentName(), receiver != null ? receiver.getName() : null, results)) throw new MatchingException(Reason.BAD_RECEIVER_NAME);
			}
			if (pattern.getContent() != null && !match(pattern.getContent(), message.getContent(), results)) throw new MatchingException(Reason.BAD_CONTENT);
			// The list holds one entry per distinct variable or bound name, in the order each name
			// was first met. A pattern without variables gives an empty list.
			return results;
		}

		/// <summary>
		/// A null pattern accepts any value. Instance patterns compare with Escena.equal, and a
		/// null value matches only the instance "all". For example, f(?x, ?x) against f(3, 3) adds
		/// one MatchVariable x=3 and returns true; against f(3, 4) the second put returns false;
		/// against f(3) the argument counts differ.
		/// </summary>
		protected internal virtual bool match(TypePattern pattern, object value, List results)
		{
			if (pattern == null) return true;
			if (pattern is VariablePattern) return put(new MatchVariable(((VariablePattern) pattern).getVariableName(), value), results);
			if (pattern is BoundPattern) return put(new MatchBound(((BoundPattern) pattern).getVariableName(), value), results);
			if (pattern is InstancePattern)
			{
				object instance = ((InstancePattern) pattern).getInstance();
				if (value == null) return java.lang.String.instancehelper_equals("all", instance);
				return Escena.equal(instance, value);
			}
			if (pattern is FunctionTypePattern)
			{
				FunctionTypePattern fp = (FunctionTypePattern) pattern;
				if (!(value is FunctionInstance) || !java.lang.String.instancehelper_equals(fp.getFunctionName(), ((Named) value).getName())) return false;
				FunctionInstance fi = (FunctionInstance) value;
				List args = fp.getArgumentPatterns();
				if (args.size() != fi.getArgumentsCount()) return false;
				for (int i = 0; i < args.size(); i++)
				{
					if (!match((TypePattern) args.get(i), fi.getArgument(i), results)) return false;
				}
				return true;
			}
			if (pattern is ListPattern)
			{
				List elements = ((ListPattern) pattern).getElementPatterns();
				if (!(value is List) || ((List) value).size() != elements.size()) return false;
				for (int i = 0; i < elements.size(); i++)
				{
					if (!match((TypePattern) elements.get(i), ((List) value).get(i), results)) return false;
				}
				return true;
			}
			// Only the keys the pattern lists are compared, so a data instance with extra elements
			// still matches. A pattern with no keys accepts any DataTypeInstance.
			if (pattern is DataTypePattern)
			{
				DataTypePattern dp = (DataTypePattern) pattern;
				if (!(value is DataTypeInstance)) return false;
				string[] keys = dp.getElementKeys();
				for (int i = 0; keys != null && i < keys.Length; i++)
				{
					if (!match(dp.getElementPattern(keys[i]), ((DataTypeInstance) value).getElementValue(keys[i]), results)) return false;
				}
				return true;
			}
			// Any other pattern kind refuses the value.
			return false;
		}

		/// <summary>A name met twice in one message must take one value.</summary>
		protected internal virtual bool put(MatchResult result, List results)
		{
			// A MatchVariable and a MatchBound with the same name are kept apart because the
			// result types are compared first. A name already present decides the result without
			// adding a second entry.
			for (Iterator it = results.iterator(); it.hasNext(); )
			{
				MatchResult r = (MatchResult) it.next();
				if (r.GetType() == result.GetType() && java.lang.Object.instancehelper_equals(name(r), name(result))) return Escena.equal(r.getValue(), result.getValue());
			}
			results.add(result);
			return true;
		}

		/// <summary>
		/// Every result that is not a MatchVariable is read as a MatchBound.
		/// </summary>
		static string name(MatchResult r)
		{
			return r is MatchVariable ? ((MatchVariable) r).getVariable() : ((MatchBound) r).getBound();
		}
	}
}
