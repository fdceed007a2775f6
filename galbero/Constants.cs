namespace galbero
{
    /// <summary>
    /// The Azure Mobile Apps backend that every manager's MobileServiceClient talks to.
    /// </summary>
    public static class Constants
    {
        public static string ApplicationURL = "https://mobile-backend.example";
    }
}
