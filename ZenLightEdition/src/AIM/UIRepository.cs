/*
 * Keys of the service instances that the program's own windows take as DataContext. The main
 * frame is the application-wide instance 0, which the service distributor creates first.
 */
namespace IxbeRia.AIM
{
    public static class UIRepository
    {
        public const int KeyMainFrame = 0;
    }
}
