// Stand-in for the GameAnalytics SDK: its settings, of which the game sets the build name sent with each event.
namespace GA
{
    public static class SettingsGA
    {
        public static string Build { get; set; } = "";
    }
}
