/*
 * Flags enum whose single option disables expanding environment names, alongside None.
 */
using System;

namespace Zenrolia
{
  [Flags]
  public enum RegistryValueOptions
  {
    None = 0,
    DoNotExpandEnvironmentNames = 1,
  }
}
