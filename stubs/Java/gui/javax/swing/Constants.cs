// Stand-ins for the Swing constant interfaces javax.swing.SwingConstants, WindowConstants and ScrollPaneConstants (constants in nested __Fields).
namespace javax.swing
{
	public interface SwingConstants
	{
		public static class __Fields
		{
			public const int CENTER = 0, TOP = 1, LEFT = 2, BOTTOM = 3, RIGHT = 4, NORTH = 1, NORTH_EAST = 2, EAST = 3, SOUTH_EAST = 4, SOUTH = 5, SOUTH_WEST = 6, WEST = 7, NORTH_WEST = 8,
				HORIZONTAL = 0, VERTICAL = 1, LEADING = 10, TRAILING = 11, NEXT = 12, PREVIOUS = 13;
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
			public const string VIEWPORT = "VIEWPORT", VERTICAL_SCROLLBAR = "VERTICAL_SCROLLBAR", HORIZONTAL_SCROLLBAR = "HORIZONTAL_SCROLLBAR", ROW_HEADER = "ROW_HEADER", COLUMN_HEADER = "COLUMN_HEADER",
				VERTICAL_SCROLLBAR_POLICY = "VERTICAL_SCROLLBAR_POLICY", HORIZONTAL_SCROLLBAR_POLICY = "HORIZONTAL_SCROLLBAR_POLICY";
			public const int VERTICAL_SCROLLBAR_AS_NEEDED = 20, VERTICAL_SCROLLBAR_NEVER = 21, VERTICAL_SCROLLBAR_ALWAYS = 22,
				HORIZONTAL_SCROLLBAR_AS_NEEDED = 30, HORIZONTAL_SCROLLBAR_NEVER = 31, HORIZONTAL_SCROLLBAR_ALWAYS = 32;
		}
	}
}
