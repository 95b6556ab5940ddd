/*
 * Read-only view of a user by uuid, email and user name.
 */
namespace SafeLib
{
    public interface IUserItem
    {
        string Uuid { get; }

        string Email { get; }

        string UserName { get; }
    }
}
