using System.Globalization;
using System.Net;
using PriteZo;
using Windows.Storage;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;
using Xunit;

public class CalteroHouseAdControlTests
{
    [Fact]
    public async Task ShowsTheDrawnAdsImageOrElseItsText()
    {
        // Random.Next excludes its upper bound, so the port falls in 20000 to 59999.
        var site = $"http://127.0.0.1:{Random.Shared.Next(20000, 60000)}/";
        using var server = new HttpListener { Prefixes = { site } };
        server.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var context = await server.GetContextAsync();
                context.Response.StatusCode = context.Request.Url.AbsolutePath == "/ad.png" ? 200 : 404;
                // Every reply, the 404 ones too, carries the same three bytes, so the Size of 3
                // checked below is the length of the downloaded /ad.png.
                context.Response.Close([1, 2, 3], false);
            }
        });
        var control = new CalteroHouseAdControl();
        var children = ((Grid)control.Content).Children;
        string Shown() => string.Join(" ", children.Select(x => x.Visibility));

        // Across twenty draws, the zero-probability ad must never win, and each draw must leave
        // Caltero's text shown with the image collapsed.
        for (var draw = 0; draw < 20; draw++)
        {
            await control.SetAdContent([new() { Title = "Never" }, new() { Title = "Caltero", Probability = 1 }]);
            Assert.Equal("Caltero", ((TextBlock)children[0]).Text);
            Assert.Equal("Visible Visible Collapsed", Shown());
        }

        await control.SetAdContent([new() { ImageAdUrl = site + "ad.png" }]);
        Assert.Equal("Collapsed Collapsed Visible", Shown());
        Assert.Equal(3UL, ((BitmapImage)((Image)children[2]).Source).Size);

        // gone.png gets a 404, and the control is expected to fall back to showing the text.
        await control.SetAdContent([new() { ImageAdUrl = site + "gone.png" }]);
        Assert.Equal("Visible Visible Collapsed", Shown());
    }

    [Fact]
    public async Task PressCountsTheClickAndOpensTheStorePageOrTheStartFile()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // The expected fallback URI contains the UI culture, so the culture is fixed to en-US.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        var start = Path.Combine(ApplicationData.Current.LocalFolder.Path, "start.cal");
        // Deleting the file first means the later File.Exists check can only pass if the press
        // created it.
        File.Delete(start);
        var control = new CalteroHouseAdControl();
        // A bare PFN is expected to open the store's PDP page, while a value already in
        // ms-windows-store form is launched unchanged.
        foreach (var pfn in new[] { "C_1", "ms-windows-store:REVIEW?PFN=C_1" })
        {
            await control.SetAdContent([new() { PFN = pfn }]);
            control.Content.RaisePointerPressed();
        }
        await control.SetAdContent([new() { PFN = "C_1", Start = "cal" }]);
        control.Content.RaisePointerPressed();

        Assert.True(File.Exists(start));
        Assert.Equal(
            $"""
            event HOUSE_AD_CLICK C_1 1
            launch ms-windows-store:PDP?PFN=C_1
            event HOUSE_AD_CLICK ms-windows-store:REVIEW?PFN=C_1 1
            launch ms-windows-store:REVIEW?PFN=C_1
            event HOUSE_AD_CLICK C_1 1
            launch {start} fallback http://redirect.example/goto/apps.microsoft.com/windows/en-US/app/C_1

            """, output.ToString());
    }
}
