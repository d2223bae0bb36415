/*
 * A user control that shows one house ad, chosen at random by weight from a supplied list. It
 * shows the ad's cached image when one can be loaded, and otherwise shows its title and
 * description. A tap records a click event and then opens the ad's Store page, or launches a start
 * file that falls back to a web page. SetAdContent must run before any tap, because the pointer
 * handler reads the ad it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using AdRotator.Model;
using AdRotator.Util;
using Q42.WinRT.Data;
using System.Globalization;
using UMSAgent;

namespace PriteZo
{
    public sealed partial class CalteroHouseAdControl : UserControl, IHouseAdContentPresenter
    {
        /// <summary>
        /// The ad picked by the latest SetAdContent call; the tap handler dereferences it without a
        /// null check.
        /// </summary>
        private HouseAdContent m_ad;
        private int AdDisplayCount;
        private Random m_rnd = new Random();

        public CalteroHouseAdControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Supply the HouseAdControl with the house ads.
        /// </summary>
        public async Task SetAdContent(List<HouseAdContent> HouseAds)
        {
            m_ad = ChooseRandomAd(HouseAds);

            var hasImage = false;
            if (!String.IsNullOrEmpty(m_ad.ImageAdUrl))
            {
                StorageFile file = null;
                // A failure to parse the URL or fetch the image is swallowed, so the control falls
                // back to showing text.
                try
                {
                    file = await WebDataCache.GetAsync(new Uri(m_ad.ImageAdUrl), false);
                }
                catch (Exception)
                {
                    file = null;
                }
                if (file != null)
                {
                    var image = new BitmapImage();

                    using var stream = await file.OpenReadAsync();

                    image.SetSource(stream);
                    xImage.Source = image;

                    hasImage = true;
                    xImage.Visibility = Visibility.Visible;
                    xTitle.Visibility = Visibility.Collapsed;
                    xDesc.Visibility = Visibility.Collapsed;

                }
            }

            // Reached when the ad has no image URL, the fetch threw, or no file came back.
            if (hasImage == false)
            {
                xImage.Visibility = Visibility.Collapsed;
                xTitle.Visibility = Visibility.Visible;
                xDesc.Visibility = Visibility.Visible;
            }

            // Both texts are set even when the image hides them.
            xTitle.Text = m_ad.Title;
            xDesc.Text = m_ad.Desc;
        }

        /// <summary>
        /// Weighted pick: with weights 1 and 3, total is 4; a draw of 2.5 passes the first running
        /// sum of 1 and falls below 4, so the second ad wins. If all weights are zero, no sum
        /// exceeds the draw and a uniform pick follows. An empty list throws when indexed.
        /// </summary>
        HouseAdContent ChooseRandomAd(List<HouseAdContent> ads)
        {
            var total = ads.Sum(x => x.Probability);
            var rndVal = m_rnd.NextDouble() * total;

            double sum = 0.0;
            foreach (var ad in ads)
            {
                sum += ad.Probability;
                if (rndVal < sum)
                    return ad;
            }

            //did not find anything -> return a random ad
            return ads[m_rnd.Next(ads.Count)];
        }

        /// <summary>
        /// Open the Windows Store page of the current ad, or launch its start file
        /// with the store web page as fallback.
        /// </summary>
        private async void xContainer_PointerPressed(object sender, PointerRoutedEventArgs e)
        {
            string pfnUri;
            // A PFN that is already a Store URI is used as given; otherwise it is wrapped in a
            // product-page query.
            if (m_ad.PFN.StartsWith("ms-windows-store:") == true)
            {
                pfnUri = m_ad.PFN;
            }
            else
            {
                pfnUri = "ms-windows-store:PDP?PFN=" + m_ad.PFN;
            }

            // Launch the URI
            UMSApi.myEvent("HOUSE_AD_CLICK", m_ad.PFN, 1);
            var locale = CultureInfo.CurrentUICulture.Name;
            // The culture name, for example "en-US", puts the fallback page in the user's locale.
            var appLocalUrl = string.Format("apps.microsoft.com/windows/{0}/app/{1}", locale, m_ad.PFN);
            var fallbackUri = "http://redirect.example/goto/" + appLocalUrl;

            if (string.IsNullOrEmpty(m_ad.Start) == false)
            {
                //啟動檔名: start.app
                var localFolder = ApplicationData.Current.LocalFolder;
                // This is an empty file whose extension comes from Start, so launching it opens
                // whichever app handles that extension. If no app does, the launcher opens
                // FallbackUri.
                var file = await localFolder.CreateFileAsync("start." + m_ad.Start, CreationCollisionOption.ReplaceExisting);

                //啟動檔案
                var options = new LauncherOptions();
                options.FallbackUri = new Uri(fallbackUri);

                await Launcher.LaunchFileAsync(file, options);
            }
            else
            {
                await Launcher.LaunchUriAsync(new Uri(pfnUri));
            }


        }
    }
}
