/*
 * Read-only view of an icon, with its own uri item.
 */
namespace SafeLib
{
    public interface IIconItem
    {
        string Uuid { get; }

        string Name { get; }

        IUriItem Uri { get; }
    }
}
