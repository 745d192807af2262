namespace SQLManager.SQLDocClasses.Statics
{
    public static class GlobalConfiguration
    {
        /// <summary>
        /// The language key the items' captions are looked up under; no language file holds it, so
        /// each caption shows the text its caller gives.
        /// </summary>
        public const string Translator = "";
    }
}
