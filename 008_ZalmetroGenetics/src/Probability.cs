using System;

namespace Zalmetro.Genetics
{
  public class Probability
  {
    public Probability()
    {
    }

    /// <summary>
    /// Accepts 0 and values from 0.000001 to 1, in steps of one millionth; negative values under
    /// the bound also throw.
    /// </summary>
    public static bool Evaluate(float probability)
    {
      if (((probability != 0.0f) && (probability < 0.000001f)) || (probability > 1.0f))
        throw new ArgumentOutOfRangeException("probability", probability, "Probability has to be value between <0.000001, 1>!");
      var random = new Random();
      // A new clock-seeded Random per call, so calls close in time may give equal results.
      return (random.Next(1000000) < probability * 1000000.0f);
    }
  }
}
