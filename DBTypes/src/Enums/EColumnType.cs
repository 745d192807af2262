using System;

namespace DBTypes.Enums
{
    /// <summary>
    /// Enum for the column type
    /// </summary>
    public enum EColumnType
    {
        /// <summary>
        /// The only value, so every column currently reads as Unknown.
        /// </summary>
        Unknown
    }
}
