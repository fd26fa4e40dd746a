/*
 * Groups copy settings: read-only prompting, overwrite mode, cancellation, path filtering, and
 * per-file questions.
 */
namespace Zenrolia.IO
{
  public interface ICopyFileParameter
  {
    bool askForReadOnly { get; set; }

    OverwriteMode overwrite { get; set; }

    bool cancel { get; }

    bool IgnorePath(string fullPath);

    AskForFileResponse askForFile(IFileManager fm, string fileFullPath);
  }
}
