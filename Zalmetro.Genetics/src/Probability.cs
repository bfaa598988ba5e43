using System;

namespace Zalmetro.Genetics
{
  public class Probability
  {
    private static readonly Random random = new Random();
    private static readonly object randomLock = new object();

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
      // One shared Random for all calls, so calls close in time give independent results.
      lock (randomLock)
      {
        return (random.Next(1000000) < probability * 1000000.0f);
      }
    }
  }
}
