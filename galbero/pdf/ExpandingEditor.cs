using Xamarin.Forms;

namespace galbero.pdf
{
    /// <summary>
    /// An Editor that grows with its text.
    /// </summary>
    public class ExpandingEditor : Editor
    {
        public ExpandingEditor()
        {
            AutoSize = EditorAutoSizeOption.TextChanges;
        }
    }
}
