// A stand-in for the Unity Ads SDK: no ad server can be reached here, so no video is ever ready.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId)
        {
        }

        public static bool IsReady()
        {
            return false;
        }

        public static void Show(string zone)
        {
            System.Console.WriteLine("video " + zone);
        }
    }
}
