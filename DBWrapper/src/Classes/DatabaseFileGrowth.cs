using System;
using DBTypes.Enums;
using Utility;

namespace DBWrapper.Classes
{
    /// <summary>
    /// Parameters of a database file growth
    /// </summary>
    public class DatabaseFileGrowth
    {
        #region Attributes
        private Int64 maxSize = -1;

        private Int64 growthValue = 1;

        private Boolean enableGrowth = true;

        private EGrowthUnit growthUnit = EGrowthUnit.Gigabyte;
        #endregion

        #region Properties
        /// <summary>
        /// Maximum size of the file
        /// </summary>
        /// <remarks>
        /// Value in MB, use string version to get size information as number
        /// </remarks>
        public Int64 MaxSize
        {
            get { return this.maxSize; }
        }

        /// <summary>
        /// Numeric expression of size
        /// </summary>
        /// <remarks>
        /// Multiplied by GrowthUnit value to get the real size used in file growth
        /// </remarks>
        public Int64 GrowthValue
        {
            get { return this.growthValue; }
        }

        /// <summary>
        /// Flag value indicating if the growth is allowed
        /// </summary>
        public Boolean EnableAutoGrowth
        {
            get { return this.enableGrowth; }
        }

        /// <summary>
        /// Size multiplier.
        /// </summary>
        public EGrowthUnit GrowthUnit
        {
            get { return this.growthUnit; }
        }   

        #endregion

        #region Constructors

        /// <summary>
        /// Create a database file growth with 1GB step, maxsize unlimited and growth enabled
        /// </summary>
        public DatabaseFileGrowth() : this(-1, true, 1, EGrowthUnit.Gigabyte)
        {
        }

        /// <summary>
        /// Create a database file growth with maxsize as specified (it disables the database growth)
        /// </summary>
        /// <param name="_maxSize">Maximum size value</param>
        public DatabaseFileGrowth(Int64 _maxSize) : this(_maxSize, false, 0, EGrowthUnit.Gigabyte)
        {
        }

        /// <summary>
        /// Create a database file growth with specified parameters
        /// </summary>
        /// <param name="_maxSize">Maximum size value</param>
        /// <param name="_enableGrowth">Flag to check if growth is enabled</param>
        /// <param name="_growthValue">Growth step multiplier</param>
        /// <param name="_growthUnit">Growth step multiplicand</param>
        public DatabaseFileGrowth(Int64 _maxSize, Boolean _enableGrowth, Int64 _growthValue, EGrowthUnit _growthUnit)
        {
            this.maxSize = _maxSize;
            this.enableGrowth = _enableGrowth;
            this.growthValue = _growthValue;
            this.growthUnit = _growthUnit; 
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a string representation of database file growth
        /// </summary>
        public override string ToString()
        {
            return String.Format(StringDecryptor.DecryptStringUTF8("MaxSize = {0}; AutoGrowth = {1}; Growth Step = {2}; Growth Unit = {3}"), 
                MaxSize, EnableAutoGrowth, GrowthValue, GrowthUnit);
        }
        #endregion
    }
}
