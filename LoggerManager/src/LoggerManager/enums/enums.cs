namespace LoggerManager.enums
{
    #region Enums
    /// <summary>
    /// WriteModes of the logger sections; 
    /// </summary>
    public enum eWriteModes
    {
        None = 0,       //Nothing
        TraceOnly = 1,  //Trace
        FileOnly = 2,   //File
        TraceAndFile = 3//Both
    }

    public enum eFileInterval
    {
        PerMinute = 0,
        PerHour = 1,
        PerDay = 2,
        SingleFile = 3
    }

    public enum eWriteFormats
    {
        UnFormat = 0,     //"message"
        ShortFormat = 1,  //"message"
        LongFormat = 2    //"timestamp message"
    }
    #endregion
}
