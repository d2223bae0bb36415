// Stand-in for AdRotator's house ad types, which are not served here.
namespace AdRotator.Model
{
    public class HouseAdContent
    {
        public string Title { get; set; }
        public string Desc { get; set; }
        public string ImageAdUrl { get; set; }
        public string PFN { get; set; }
        public string Start { get; set; }
        public double Probability { get; set; }
    }
}

namespace AdRotator.Util
{
    public interface IHouseAdContentPresenter
    {
        Task SetAdContent(List<Model.HouseAdContent> HouseAds);
    }
}
