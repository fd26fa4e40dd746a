/*
 * Lists three subtree access-check choices: default, read only, or read-write.
 */
namespace Zenrolia
{
  public enum RegistryKeyPermissionCheck64
  {
    Default,
    ReadSubTree,
    ReadWriteSubTree,
  }
}
