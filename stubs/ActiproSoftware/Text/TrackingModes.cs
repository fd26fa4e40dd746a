// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;

namespace ActiproSoftware.Text
{
    /// <summary>Where an offset goes when text is inserted exactly at it (or when the text around it is replaced).</summary>
    public enum TextOffsetTrackingMode
    {
        /// <summary>Same as <see cref="Positive"/>.</summary>
        Default,
        /// <summary>The offset stays before the inserted text.</summary>
        Negative,
        /// <summary>The offset moves after the inserted text.</summary>
        Positive,
    }

    /// <summary>How the edges of a range follow text inserted at them.</summary>
    [Flags]
    public enum TextRangeTrackingModes
    {
        /// <summary>Text inserted at either edge stays outside the range.</summary>
        Default = 0,
        /// <summary>Text inserted at the start edge comes into the range.</summary>
        ExpandFirstEdge = 1,
        /// <summary>Text inserted at the end edge comes into the range.</summary>
        ExpandLastEdge = 2,
        /// <summary>The range is deleted once its text is all deleted.</summary>
        DeleteWhenZeroLength = 4,
    }
}
