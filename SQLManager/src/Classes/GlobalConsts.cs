namespace SQLManager.Classes
{
    public static class GlobalConsts
    {
        /// <summary>
        /// The product's number in its licence keys and in the requests to the licence server
        /// </summary>
        public const int ProductId = 1;
    }
}
