// Stand-in for javax.swing.BorderFactory (Swing): makes the headless borders.
using java.awt;
using javax.swing.border;

namespace javax.swing
{
	public class BorderFactory : java.lang.Object
	{
		static readonly Border emptyBorder = new EmptyBorder(0, 0, 0, 0);
		protected BorderFactory() { }
		public static Border createLineBorder(Color color) => new LineBorder(color, 1);
		public static Border createLineBorder(Color color, int thickness) => new LineBorder(color, thickness);
		public static Border createLineBorder(Color color, int thickness, bool rounded) => new LineBorder(color, thickness, rounded);
		public static Border createRaisedBevelBorder() => new BevelBorder(BevelBorder.RAISED);
		public static Border createLoweredBevelBorder() => new BevelBorder(BevelBorder.LOWERED);
		public static Border createBevelBorder(int type) => new BevelBorder(type);
		public static Border createBevelBorder(int type, Color highlight, Color shadow) => new BevelBorder(type, highlight, shadow);
		public static Border createEtchedBorder() => new EtchedBorder();
		public static Border createEtchedBorder(int type) => new EtchedBorder(type);
		public static Border createEtchedBorder(Color highlight, Color shadow) => new EtchedBorder(highlight, shadow);
		public static Border createEtchedBorder(int type, Color highlight, Color shadow) => new EtchedBorder(type, highlight, shadow);
		public static TitledBorder createTitledBorder(string title) => new TitledBorder(title);
		public static TitledBorder createTitledBorder(Border border) => new TitledBorder(border);
		public static TitledBorder createTitledBorder(Border border, string title) => new TitledBorder(border, title);
		public static TitledBorder createTitledBorder(Border border, string title, int justification, int position) => new TitledBorder(border, title, justification, position);
		public static TitledBorder createTitledBorder(Border border, string title, int justification, int position, Font font) => new TitledBorder(border, title, justification, position, font);
		public static TitledBorder createTitledBorder(Border border, string title, int justification, int position, Font font, Color color) => new TitledBorder(border, title, justification, position, font, color);
		public static Border createEmptyBorder() => emptyBorder;
		public static Border createEmptyBorder(int top, int left, int bottom, int right) => new EmptyBorder(top, left, bottom, right);
		public static CompoundBorder createCompoundBorder() => new CompoundBorder();
		public static CompoundBorder createCompoundBorder(Border outside, Border inside) => new CompoundBorder(outside, inside);
		public static MatteBorder createMatteBorder(int top, int left, int bottom, int right, Color color) => new MatteBorder(top, left, bottom, right, color);
	}
}
