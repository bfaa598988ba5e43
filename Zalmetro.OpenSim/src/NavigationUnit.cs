/*
 * Holds one cell of an integer grid: its x and y, a charge value and a visited flag, which callers
 * set directly or, for charge, through pick.
 */
using System;
using OpenMetaverse;

namespace Zalmetro.OpenSim
{
	namespace Navigation
	{

		class NavigationUnit
		{

			public int x;
			public int y;
			public int charge = 0;
			public bool visited = false;


			public NavigationUnit(int xin, int yin)
			{

				x = xin;
				y = yin;
			}

			/// <summary>
			/// Direction methods only compute a neighbour's coordinates into the out parameters,
			/// with no bounds check; for cell (3,5), northwest yields (2,6) and southeast (4,4).
			/// </summary>
			public void north(out int x2, out int y2)
			{

				x2 = x;
				y2 = y + 1;

			}

			public void south(out int x2, out int y2)
			{

				x2 = x;
				y2 = y - 1;

			}

			public void east(out int x2, out int y2)
			{

				x2 = x + 1;
				y2 = y;

			}

			public void west(out int x2, out int y2)
			{

				x2 = x - 1;
				y2 = y;

			}

			public void northeast(out int x2, out int y2)
			{

				x2 = x + 1;
				y2 = y + 1;

			}

			public void northwest(out int x2, out int y2)
			{

				x2 = x - 1;
				y2 = y + 1;

			}

			public void southeast(out int x2, out int y2)
			{

				x2 = x + 1;
				y2 = y - 1;

			}

			public void southwest(out int x2, out int y2)
			{

				x2 = x - 1;
				y2 = y - 1;

			}

			public void pick(int c)
			{

				charge = c;

			}



			public override String ToString()
			{

				return String.Format("<C({0},{1}:{2})>",x,y,charge);

			}

		}

	}

}
