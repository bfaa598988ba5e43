// Stand-in for javax.swing.BorderFactory (Swing): makes the headless borders.
using java.awt;
using javax.swing.border;

namespace javax.swing
{
	public class BorderFactory : java.lang.Object
	{
		public static Border createLineBorder(Color color) => new LineBorder(color, 1);
		/// <summary>
		/// Each call builds a new EtchedBorder, whereas Swing's factory returns one shared
		/// instance.
		/// </summary>
		public static Border createEtchedBorder() => new EtchedBorder();
		public static TitledBorder createTitledBorder(string title) => new TitledBorder(title);
		public static TitledBorder createTitledBorder(Border border) => new TitledBorder(border);
		public static TitledBorder createTitledBorder(Border border, string title) => new TitledBorder(border, title);
		public static Border createEmptyBorder(int top, int left, int bottom, int right) => new EmptyBorder(top, left, bottom, right);
		public static CompoundBorder createCompoundBorder(Border outside, Border inside) => new CompoundBorder(outside, inside);
	}
}
