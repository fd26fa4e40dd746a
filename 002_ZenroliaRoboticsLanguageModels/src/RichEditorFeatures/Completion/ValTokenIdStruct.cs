/*
 * Wraps an integer token id in a reference type compared by value: two instances are equal when
 * their Value matches, null never equals one, and the hash code is the Value itself.
 */
using System;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion
{
    public sealed class ValTokenIdStruct : IEquatable<ValTokenIdStruct>
  {
     public int Value { get; }

     public ValTokenIdStruct(int value)
     {
        Value = value;
     }

      public bool Equals(ValTokenIdStruct other)
      {
         return other != null && other.Value == Value;
      }

      public override bool Equals(object obj)
      {
         return Equals(obj as ValTokenIdStruct);
      }

      public override int GetHashCode()
      {
         return Value;
      }
  }
}
