using System;

namespace Zenrolia.IO
{

/// <summary>
/// FTP-backed file manager that reports each transfer and removal as an observable stream.
/// </summary>
public interface IFtpFileManager : IFileManager
{
    IObservable<FtpTransferEventArgs> FileUploaded { get; }
    IObservable<FtpTransferEventArgs> FileDownloaded { get; }
    IObservable<FtpRemoveEventArgs> FolderRemoved { get; }
    IObservable<FtpRemoveEventArgs> FileRemoved { get; }
    bool IsSslEnabled { get; }

    /// <summary>
    /// Cached remote listings can be stale after another client changes the server; clearing the
    /// cache forces fresh reads.
    /// </summary>
    void ClearCache();
}
}
