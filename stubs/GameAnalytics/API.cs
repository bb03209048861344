// Stand-in for the GameAnalytics SDK: the API entry point whose Design, Business and Error events are written to the log.
namespace GA
{
    /// <summary>The event kinds the game sends; each one writes its events to the log instead of sending them.</summary>
    public static class API
    {
        public static readonly GA_Design Design = new GA_Design();
        public static readonly GA_Business Business = new GA_Business();
        public static readonly GA_Error Error = new GA_Error();
    }
}
