/*
 * Picks no view, the 64-bit key view, or the 32-bit key view.
 */
namespace Zenrolia
{
  public enum RegistryWow64Option
  {
    None = 0,
    Wow64_64Key = 1,
    Wow64_32Key = 2,
  }
}
