// Stand-in for Steamworks.NET (Steam sign-in service, not rebuilt): no Steam client is running here.
namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init()
        {
            return false;
        }
    }
}
