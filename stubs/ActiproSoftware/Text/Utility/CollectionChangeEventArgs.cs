// Part of the working replacement of the editor library (utilities), written from 002's calls.
using System;
using System.ComponentModel;

namespace ActiproSoftware.Text.Utility
{
    /// <summary>An item added to or removed from a collection.</summary>
    public class CollectionChangeEventArgs<T> : EventArgs
    {
        public CollectionChangeEventArgs(CollectionChangeAction action, T item)
        {
            Action = action;
            Item = item;
        }

        public CollectionChangeAction Action { get; }
        public T Item { get; }
    }
}
