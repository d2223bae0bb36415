// Does the ad host's part: shows the house ads read from standard input, then presses once.
using System.Text.Json;
using AdRotator.Model;
using PriteZo;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

var ads = JsonSerializer.Deserialize<List<HouseAdContent>>(Console.In.ReadToEnd());
var control = new CalteroHouseAdControl();
await control.SetAdContent(ads);

var container = (Grid)control.Content;
foreach (var element in container.Children)
{
    var shown = element is TextBlock text ? text.Text : ((Image)element).Source is BitmapImage image ? $"{image.Size} bytes" : "";
    Console.WriteLine($"{element.GetType().Name} {element.Visibility} {shown}");
}
container.RaisePointerPressed();
