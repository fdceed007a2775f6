using Xamarin.Forms;

namespace galbero.Controls
{
    /// <summary>
    /// An Entry with an icon (an image name) beside its text.
    /// </summary>
    public class ImageEntry : Entry
    {
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(string), typeof(ImageEntry), string.Empty);

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
    }
}
