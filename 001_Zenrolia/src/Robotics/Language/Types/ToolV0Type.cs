/*
 * Describes the first version of the tool data type as one shared object whose only field, "dio",
 * holds a DioV0Type value. Code gets the object through Instance and asks it for the operators the
 * language allows on tools. It calls a CreateValue overload to make an empty ToolV0 value or one
 * read back from stored data. Accept hands the type to a tool-type visitor.
 */
namespace Zenrolia.Robotics.Language.Types
{
  using Zenrolia.Robotics.Collections;
  using Zenrolia.Robotics.Language;
  using Zenrolia.Robotics.Language.Serialization;
  using Zenrolia.Robotics.Language.Values;
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Represents a type of tool v0 for ACL.
  /// </summary>
  [System.Serializable]
  public sealed class ToolV0Type : ToolType
  {
    /// <summary>
    /// Holds the same DioV0Type.Instance that GetFields registers as the "dio" field, so DioType
    /// and the field list name the same type.
    /// </summary>
    private readonly DioV0Type m_dioType;

    /// <summary>
    /// Gets the unique instance of ToolV0Type.
    /// </summary>
    public static ToolV0Type Instance => _instance ?? (_instance = new ToolV0Type());

    /// <summary>
    /// Gets the list of valid binary operators for this type.
    /// </summary>
    public override IList<BinaryOperator> BinaryOperators => m_binaryOperators ?? (m_binaryOperators = new BinaryOperator[] { new BinaryOperator("*", Instance, Instance, Instance), new BinaryOperator("<>", BooleanType.Instance, Instance, Instance), new BinaryOperator("=", BooleanType.Instance, Instance, Instance) });

    private ToolV0Type()
      : base(GetFields())
    {
      m_dioType = DioV0Type.Instance;
    }

    private static IEnumerable<SystemFieldType> GetFields()
    {
      return new SystemFieldType[] { new SystemFieldType("dio", DioV0Type.Instance) };
    }

    /// <summary>
    /// Gets the type of DIO for tool v0.
    /// </summary>
    public DioV0Type DioType => m_dioType;

    /// <summary>
    /// Creates a value of this type.
    /// </summary>
    /// <returns>Returns a value of this type.</returns>
    public override Zenrolia.Robotics.Language.Values.Value CreateValue()
    {
      return this.CreateValue((Father)null);
    }

    /// <summary>
    /// Creates a value of this type.
    /// </summary>
    /// <param name="father">Value that contains this new value.</param>
    /// <returns>Returns a value of this type.</returns>
    public override Zenrolia.Robotics.Language.Values.Child CreateValue(Father father)
    {
      // The "as" cast turns a father that is not a ToolV0 into null, so the value is then created
      // with no parent instead of failing.
      return new Zenrolia.Robotics.Language.Values.ToolV0(father as ToolV0);
    }

    /// <summary>
    /// Creates a variable of this type from a stream.
    /// </summary>
    /// <param name="context">Context to be used to get information while deserializing the value.</param>
    /// <returns>Returns the deserialized variable.</returns>
    public override Zenrolia.Robotics.Language.Values.Value CreateValue(DataDeserializationContext context)
    {
      Zenrolia.Robotics.Language.Values.ToolV0 res = new Zenrolia.Robotics.Language.Values.ToolV0(null);
      // The value starts with no father and is then filled in from the context, so a value read
      // this way never has a parent.
      res.Deserialize(context);
      return res;
    }

    /// <summary>
    /// Accepts a visitor.
    /// </summary>
    /// <param name="visitor">Visitor to accept.</param>
    public override void Accept(IToolTypeVisitor visitor)
    {
      visitor.Visit(this);
    }

    /// <summary>
    /// Shared object, created on the first read of Instance; because the constructor is private, no
    /// other ToolV0Type can be built.
    /// </summary>
    private static ToolV0Type _instance;
    /// <summary>
    /// Filled on the first read of BinaryOperators: "*" combines two tools into a tool, while
    /// "&lt;&gt;" and "=" compare two tools and give a boolean.
    /// </summary>
    private IList<BinaryOperator> m_binaryOperators;
  }
}
