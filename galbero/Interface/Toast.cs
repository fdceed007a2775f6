namespace galbero.Interface
{
    /// <summary>
    /// A short message shown by the platform (Toast_Android on Android).
    /// </summary>
    public interface Toast
    {
        void Show(string message);
    }
}
