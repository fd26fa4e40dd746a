/*
 * Flags enum with two access-mask values, one for reading keys and one for writing them.
 */
using System;

namespace Zenrolia
{
  [Flags]
  public enum RegistryRights
    : int
  {
    ReadKey = 131097,
    WriteKey = 131078,
  }
}
