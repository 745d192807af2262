namespace DBTypes.Enums
{
    public enum EGrowthUnit
    {
        /// <summary>
        /// Unknown is zero; MB, Percent and Gigabyte give the growth amount's unit.
        /// </summary>
        Unknown,
        MB,
        Percent,
        Gigabyte
    }
}
