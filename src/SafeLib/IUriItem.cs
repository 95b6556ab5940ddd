/*
 * Uri item whose address is an ApmSecureString and whose icon can be replaced.
 */
using Help;

namespace SafeLib
{
    public interface IUriItem
    {
        string Uuid { get; }

        int DocumentType { get; }

        ApmSecureString Address { get; }

        IIconItem Icon { get; set; }
    }
}
