// Stand-in for the part that the XAML compiler generates from CalteroHouseAdControl.xaml.
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace PriteZo
{
    public sealed partial class CalteroHouseAdControl
    {
        private Grid xContainer;
        private TextBlock xTitle;
        private TextBlock xDesc;
        private Image xImage;

        private void InitializeComponent()
        {
            xTitle = new TextBlock();
            xDesc = new TextBlock();
            xImage = new Image { Visibility = Visibility.Collapsed };
            xContainer = new Grid { Children = { xTitle, xDesc, xImage } };
            xContainer.PointerPressed += xContainer_PointerPressed;
            Content = xContainer;
        }
    }
}
