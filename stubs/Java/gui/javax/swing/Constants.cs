// Stand-ins for the Swing constant interfaces javax.swing.SwingConstants, WindowConstants and ScrollPaneConstants (constants in nested __Fields).
namespace javax.swing
{
	public interface SwingConstants
	{
		public static class __Fields
		{
			public const int CENTER = 0, TOP = 1, BOTTOM = 3,
				HORIZONTAL = 0, LEADING = 10;
		}
	}

	public interface WindowConstants
	{
		public static class __Fields
		{
			public const int DO_NOTHING_ON_CLOSE = 0, HIDE_ON_CLOSE = 1, DISPOSE_ON_CLOSE = 2, EXIT_ON_CLOSE = 3;
		}
	}

	public interface ScrollPaneConstants
	{
		public static class __Fields
		{
			public const int VERTICAL_SCROLLBAR_AS_NEEDED = 20, VERTICAL_SCROLLBAR_ALWAYS = 22,
				HORIZONTAL_SCROLLBAR_AS_NEEDED = 30, HORIZONTAL_SCROLLBAR_NEVER = 31, HORIZONTAL_SCROLLBAR_ALWAYS = 32;
		}
	}
}
