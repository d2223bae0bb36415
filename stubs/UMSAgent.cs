// Stand-in for the UMS analytics agent, whose service can't be had here: it writes each event.
namespace UMSAgent
{
    public static class UMSApi
    {
        public static void myEvent(string eventId, string label, int count)
        {
            Console.WriteLine($"event {eventId} {label} {count}");
        }
    }
}
