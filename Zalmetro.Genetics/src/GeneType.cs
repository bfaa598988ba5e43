/*
 * Kinds of gene; GenotypeDescription.GetType returns Discrete for any id not listed elsewhere.
 */
using System;

namespace Zalmetro.Genetics
{
  public enum GeneType
  {
    Discrete,
    Range,
    Combination,
    Boolean,
    Reference,
  }
}
