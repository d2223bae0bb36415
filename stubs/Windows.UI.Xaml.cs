// Stand-ins for the Windows Runtime's XAML types, which this machine lacks: they hold what the
// control sets and draw nothing.
using Windows.Storage.Streams;
using Windows.UI.Xaml.Input;

namespace Windows.UI.Xaml
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        public event PointerEventHandler PointerPressed;

        /// <summary>Stands for a press of the pointer on the element.</summary>
        public void RaisePointerPressed()
        {
            PointerPressed?.Invoke(this, new PointerRoutedEventArgs());
        }
    }
}

namespace Windows.UI.Xaml.Input
{
    public delegate void PointerEventHandler(object sender, PointerRoutedEventArgs e);

    public class PointerRoutedEventArgs
    {
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content { get; set; }
    }

    public class Grid : UIElement
    {
        public List<UIElement> Children { get; } = [];
    }

    public class TextBlock : UIElement
    {
        public string Text { get; set; }
    }

    public class Image : UIElement
    {
        public Media.ImageSource Source { get; set; }
    }
}

namespace Windows.UI.Xaml.Media
{
    public class ImageSource
    {
    }
}

namespace Windows.UI.Xaml.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public ulong Size { get; private set; }

        /// <summary>Reads the stream at once, so the caller may dispose it.</summary>
        public void SetSource(IRandomAccessStream stream)
        {
            Size = stream.Size;
        }
    }
}
