/*
 * Represents a type known only by its name, whose definition has not been resolved yet. It keeps
 * the given name and reports a weight of zero. Every attempt to build a fresh value, array or
 * hashtable from it throws NotImplementedException with a translated message asking for
 * initialization first. Reading an array or hashtable from stored data is handled differently:
 * both calls go to the inherited CreateUnresolved instead of throwing.
 */
namespace Zenrolia.Robotics.Language.Types
{
  using Zenrolia.Robotics.Collections;
  using Zenrolia.Robotics.Language;
  using Zenrolia.Robotics.Language.Serialization;
  using Zenrolia.Robotics.Language.Values;
  using System;

  /// <summary>
  /// Represents an unresolved data type.
  /// </summary>
  [System.Serializable]
  public sealed class UnresolvedType : RoboticsType
  {
    /// <summary>
    /// Creates a new instance of UnresolvedType.
    /// </summary>
    /// <param name="name">Name of the type.</param>
    public UnresolvedType(string name)
      : base(name, false)
    {
    }

    /// <summary>
    /// Gets a value indicating the importance level of this type in order to organize casting.
    /// </summary>
    public override int Weight => 0;

    /// <summary>
    /// Accepts a visitor.
    /// </summary>
    /// <param name="visitor">Visitor to accept.</param>
    public override void Accept(ITypeVisitor visitor)
    {
      // Calls the ITypeVisitor overload for UnresolvedType.
      visitor.Visit(this);
    }

    /// <summary>
    /// Creates an array of this type.
    /// </summary>
    /// <param name="dimensions">Array of dimensions.</param>
    /// <returns>Returns the created array.</returns>
    public override Collection CreateArray(params int[] dimensions)
    {
      // All four throwing factory methods use this same translated message.
      throw new NotImplementedException(TranslationManager.Translate("This data type is unresolved. You must initialize it first."));
    }

    public override Collection CreateHashtable()
    {
      throw new NotImplementedException(TranslationManager.Translate("This data type is unresolved. You must initialize it first."));
    }

    /// <summary>
    /// Creates a value of this type.
    /// </summary>
    /// <returns>Returns a value of this type.</returns>
    public override Value CreateValue()
    {
      throw new NotImplementedException(TranslationManager.Translate("This data type is unresolved. You must initialize it first."));
    }

    public override Value CreateValue(DataDeserializationContext context)
    {
      throw new NotImplementedException(TranslationManager.Translate("This data type is unresolved. You must initialize it first."));
    }

    /// <summary>
    /// Creates a variable of this type from a stream.
    /// </summary>
    /// <param name="context">Context to be used to get information while deserializing the value.</param>
    /// <returns>Returns the deserialized variable.</returns>
    public override Collection CreateArray(DataDeserializationContext context)
    {
      // Unlike the factories that throw, this passes arrays found in stored data to
      // CreateUnresolved with the same context.
      return CreateUnresolved(context);
    }

    public override Collection CreateHashtable(DataDeserializationContext context)
    {
      // Takes the same route as CreateArray(context), so stored hashtables of this type also go
      // through CreateUnresolved.
      return CreateUnresolved(context);
    }
  }
}
