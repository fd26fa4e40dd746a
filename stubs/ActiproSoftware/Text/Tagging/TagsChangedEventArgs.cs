// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System;

namespace ActiproSoftware.Text.Tagging
{
    /// <summary>Says over which range the tags of a tagger changed.</summary>
    public class TagsChangedEventArgs : EventArgs
    {
        public TagsChangedEventArgs(TextSnapshotRange snapshotRange)
        {
            SnapshotRange = snapshotRange;
        }

        public TextSnapshotRange SnapshotRange { get; }
    }
}
