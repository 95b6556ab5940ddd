/*
 * Contract for an item that can be deleted, with an event for the deletion.
 */
using System;

namespace SafeLib
{
    public interface IDeletableItem
    {
        event EventHandler ObjectDeleted;

        void Delete();
    }
}
