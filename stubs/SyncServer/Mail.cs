/*
 * Stand-in for the sync server: a mail that the stand-in would send, printed on the console and
 * kept for tests instead.
 */
namespace SyncServer
{
    public class Mail
    {
        public string To;
        public string Text;
    }
}
