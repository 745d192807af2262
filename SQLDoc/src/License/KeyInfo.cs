using System;

namespace SQLDoc.License
{
    /// <summary>
    /// Stores Activation information of the application.
    /// </summary>
    [Serializable()]
    public class KeyInfo
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyInfo"/> class.
        /// </summary>
        public KeyInfo()
            : this(String.Empty, 0, 0)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyInfo"/> class.
        /// </summary>
        /// <param name="SerialNumber">The serial number.</param>
        /// <param name="ExpiredTime">The expired time.</param>
        /// <param name="WriteDateTime">The write date time.</param>
        public KeyInfo(string SerialNumber, Int64 ExpiredTime, Int64 WriteDateTime)
        {
            this.SerialNumber = SerialNumber;
            this.ExpiredTime = ExpiredTime;
            this.WriteDateTime = WriteDateTime;
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber { get; set; }
        /// <summary>
        /// Gets or sets the expired time.
        /// </summary>
        /// <value>The expired time.</value>
        public Int64 ExpiredTime { get; set; }
        /// <summary>
        /// Gets or sets the write date time.
        /// </summary>
        /// <value>The write date time.</value>
        public Int64 WriteDateTime { get; set; }

    }
}
