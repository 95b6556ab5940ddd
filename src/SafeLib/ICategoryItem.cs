/*
 * Read-only view of a category by uuid and title.
 */
namespace SafeLib
{
    public interface ICategoryItem
    {
        string Uuid { get; }

        string Title { get; }
    }
}
