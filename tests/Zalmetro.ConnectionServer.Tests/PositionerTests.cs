/*
 * Checks that a pyramid positioner at the origin with grid step 1 hands out distinct points on
 * successive calls.
 */
using Xunit;
using Zalmetro.Common;

namespace Zalmetro.ConnectionServer.Tests
{
    public class PositionerTests
    {
        [Fact]
        public void EachPositionIsItsOwnPoint()
        {
            var positioner = new PyramidePositioner(new Point3d(0, 0, 0), 1);
            // The first position is discarded; only the second and third, which share the second
            // layer, are checked.
            positioner.GetPosition();
            var second = positioner.GetPosition();
            var third = positioner.GetPosition();

            // the second layer holds two points one grid step apart
            Assert.Equal(-0.5, second.Y);
            Assert.Equal(0.5, third.Y);
        }
    }
}
