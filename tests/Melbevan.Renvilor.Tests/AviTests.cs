/*
 * Checks two personal-assistant pieces: a least-squares fit that must recover exact coefficients
 * from noise-free data, and an experiment that must report failure when it is generated from a
 * folder without its templates.
 */
using System.IO;
using es.quatavan.welvinia.avi.amwater.experiments;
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
            // The leading 1.0 in each row is the intercept column, so beta(0) is the constant
            // term.
            var x = new[] { new[] { 1.0, 1, 2 }, new[] { 1.0, 2, 1 }, new[] { 1.0, 3, 5 }, new[] { 1.0, 4, 3 }, new[] { 1.0, 6, 2 } };
            var y = new double[x.Length];
            // For example, the row (1, 3, 5) gives y = 3 + 2·3 + 5 = 14. With no noise, the fit
            // must return exactly 3, 2 and 1.
            for (int i = 0; i < x.Length; i++) y[i] = 3 + 2 * x[i][1] + x[i][2];
            var regression = new MultipleLinearRegression(x, y);
            Assert.Equal(3, regression.beta(0), 6);
            Assert.Equal(2, regression.beta(1), 6);
            Assert.Equal(1, regression.beta(2), 6);
            // R² is 1 only because every point lies on the plane. The last argument of these
            // asserts is the number of decimal places compared.
            Assert.Equal(1, regression.R2(), 6);
        }

        // An experiment generated outside the folder that holds templates/ is refused, not a crash.
        [Fact]
        public void ExperimentWithoutItsTemplatesIsNotGenerated()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "amwater-exp-" + System.Guid.NewGuid()));
            var cwd = System.Environment.CurrentDirectory;
            try
            {
                // The current directory belongs to the whole process, so it is restored in the
                // finally block before other tests run.
                System.Environment.CurrentDirectory = dir.FullName;
                var experiment = new Experiment(java.lang.Integer.valueOf(2), java.lang.Double.valueOf(7.0), java.lang.Double.valueOf(1.0), java.lang.Integer.valueOf(100),
                    java.lang.Integer.valueOf(2), java.lang.Double.valueOf(12.0), java.lang.Double.valueOf(2.0), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(0.2), "02/", false);
                Assert.False(experiment.generate());
            }
            finally
            {
                System.Environment.CurrentDirectory = cwd;
                dir.Delete(true);
            }
        }
    }
}
