/*
 * Value kinds with gaps in the numbering; MultiString and QWord have the explicit values 7 and 11.
 */
namespace Zenrolia
{
  public enum RegistryValueKind
  {
    Unknown,
    String,
    ExpandString,
    Binary,
    DWord,
    MultiString = 7,
    QWord = 11,
  }
}
