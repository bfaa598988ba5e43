using es.quatavan.welvinia.avi.assistance.tools;
using Xunit;

namespace Melbevan.Renvilor.Tests
{
    public class AviTests
    {
        // EO-J5: the personal assistant predicts prices with a least-squares fit.
        [Fact]
        public void RegressionRecoversAnExactLinearModel()
        {
            var x = new[] { new[] { 1.0, 1, 2 }, new[] { 1.0, 2, 1 }, new[] { 1.0, 3, 5 }, new[] { 1.0, 4, 3 }, new[] { 1.0, 6, 2 } };
            var y = new double[x.Length];
            for (int i = 0; i < x.Length; i++) y[i] = 3 + 2 * x[i][1] + x[i][2];
            var regression = new MultipleLinearRegression(x, y);
            Assert.Equal(3, regression.beta(0), 6);
            Assert.Equal(2, regression.beta(1), 6);
            Assert.Equal(1, regression.beta(2), 6);
            Assert.Equal(1, regression.R2(), 6);
        }
    }
}
