/*
 * Keeps the current user in one static field shared by the process.
 */
namespace Client.MirObjects
{
    public abstract class MapObject
    {
        public static UserObject User;
    }
}
