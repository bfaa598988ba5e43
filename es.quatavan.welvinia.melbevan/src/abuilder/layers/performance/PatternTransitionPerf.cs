using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// Goes to the scenes open to the agent that match patterns: it asks for the accessible
	/// scenes and moves to those whose scene name (and role, when the pattern has one) match.
	/// Without patterns every accessible scene is taken.
	/// </summary>
	public class PatternTransitionPerf : TransitionPerf
	{
		protected internal WayAttribute[] patterns;

		public PatternTransitionPerf()
		{
		}

		public PatternTransitionPerf(string sceneName) : this(new string[] { sceneName })
		{
		}

		public PatternTransitionPerf(string[] sceneNames)
		{
			if (sceneNames != null)
			{
				patterns = new WayAttribute[sceneNames.Length];
				for (int i = 0; i < sceneNames.Length; i++)
				{
					patterns[i] = new WayAttribute();
					patterns[i].setSceneName(sceneNames[i]);
				}
			}
		}

		public PatternTransitionPerf(WayAttribute[] patterns)
		{
			this.patterns = patterns;
		}

		public override void launched()
		{
			accessScenes();
		}

		public override void currentAccessScenes(WayAttribute[] ways)
		{
			java.util.ArrayList chosen = new java.util.ArrayList();
			if (ways != null)
			{
				for (int i = 0; i < ways.Length; i++)
				{
					if (ways[i] != null && matches(ways[i]))
					{
						chosen.add(toChosenConversations(ways[i]));
					}
				}
			}
			WayAttribute[] selected = new WayAttribute[chosen.size()];
			for (int i = 0; i < selected.Length; i++)
			{
				selected[i] = (WayAttribute)chosen.get(i);
			}
			for (int i = 0; i < selected.Length; i++)
			{
				if (hasNoInstance(selected[i]))
				{
					// The agent that creates the scene hasn't come yet: stay in the transition and
					// ask again for the scenes the agent may go to.
					java.lang.Thread.sleep(RETRY_DELAY);
					accessScenes();
					return;
				}
			}
			goScenes(selected);
		}

		protected internal const long RETRY_DELAY = 200L;

		/// <summary>
		/// A way to one (or some) running scene that has none yet.
		/// </summary>
		protected internal virtual bool hasNoInstance(WayAttribute way)
		{
			return ("ONE".Equals(way.getDestination()) || "SOME".Equals(way.getDestination())) && !way.hasConversationIds() && !way.hasAgents();
		}

		/// <summary>
		/// A pattern naming conversations (the scene instance to join) keeps only those of the way.
		/// </summary>
		protected internal virtual WayAttribute toChosenConversations(WayAttribute way)
		{
			for (int i = 0; patterns != null && i < patterns.Length; i++)
			{
				WayAttribute pattern = patterns[i];
				if (pattern != null && pattern.hasConversationIds() && (pattern.getSceneName() == null || pattern.getSceneName().Equals(way.getSceneName())))
				{
					WayAttribute chosen = new WayAttribute(way);
					long[] ids = way.getConversationIds();
					for (int j = 0; j < ids.Length; j++)
					{
						if (!pattern.isConversationId(ids[j]))
						{
							chosen.removeConversationId(ids[j]);
						}
					}
					return chosen;
				}
			}
			return way;
		}

		protected internal virtual bool matches(WayAttribute way)
		{
			if (patterns == null || patterns.Length == 0)
			{
				return true;
			}
			for (int i = 0; i < patterns.Length; i++)
			{
				WayAttribute pattern = patterns[i];
				if (pattern == null)
				{
					continue;
				}
				bool scene = pattern.getSceneName() == null || pattern.getSceneName().Equals(way.getSceneName());
				bool role = pattern.getRole() == null || pattern.getRole().Equals(way.getRole());
				if (scene && role)
				{
					return true;
				}
			}
			return false;
		}
	}
}
