namespace Zalmetro.Genetics
{
    /// <summary>
    /// Values of Chromosome.Gender (AppearanceItem.Gender uses 2 for items of both genders).
    /// </summary>
    public static class Sex
    {
        public const int Male = 0;
        public const int Female = 1;
    }
}
