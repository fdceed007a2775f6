// Stand-in for Plugin.Connectivity (Xam.Plugin.Connectivity), not served: only the members galbero
// calls. This machine stands for a phone that is online.
namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }

    public class Connectivity
    {
        public bool IsConnected => true;
    }
}
