// Part of the working replacement of the editor library (text model), written from 002's calls.
namespace ActiproSoftware.Text.Exporters
{
    /// <summary>Writes a range of a snapshot in another format.</summary>
    public interface ITextExporter
    {
        string Export(TextSnapshotRange snapshotRange);
    }

    /// <summary>Writes a range of a snapshot as RTF, each token drawn in its highlighting style.</summary>
    public interface IRtfTextExporter : ITextExporter
    {
    }
}
