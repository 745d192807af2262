namespace DocGen.Enums
{
    public enum ExitCodes
    {
        Success = 0,
        Error = 1,
    }
}
