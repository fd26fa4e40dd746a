/*
 * Describes the second version of the tool data type, whose "dio" field holds a DioV1Type value
 * and which also carries a DefaultGripperLink name that only its own assembly can set. The
 * constructor is internal, so objects other than the shared Instance can exist. Each object passes
 * itself both to its operators and to every ToolV1 value it creates, so values and operators stay
 * tied to the object that made them.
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
  /// Represents a type of tool v1 for ACL.
  /// </summary>
  [System.Serializable]
  public sealed class ToolV1Type : ToolType
  {
    /// <summary>
    /// Cached object returned by Instance, built on first access.
    /// </summary>
    static private ToolV1Type _instance;

    /// <summary>
    /// Gets the unique instance of ToolV1Type.
    /// </summary>
    public static ToolV1Type Instance => _instance ?? (_instance = new ToolV1Type());

    /// <summary>
    /// Gets the list of valid binary operators for this type.
    /// </summary>
    public override IList<BinaryOperator> BinaryOperators => m_binaryOperators ?? (m_binaryOperators = new BinaryOperator[] { new BinaryOperator("*", this, this, this), new BinaryOperator("<>", BooleanType.Instance, this, this), new BinaryOperator("=", BooleanType.Instance, this, this) });

    /// <summary>
    /// Gets the name of the default gripper link.
    /// </summary>
    public string DefaultGripperLink { get; internal set; }

    /// <summary>
    /// Being internal rather than private, this lets code in the same assembly create further
    /// ToolV1Type objects besides the shared one.
    /// </summary>
    internal ToolV1Type()
      : base(GetFields())
    {
    }

    static private IEnumerable<SystemFieldType> GetFields()
    {
      return new SystemFieldType[] { new SystemFieldType("dio", DioV1Type.Instance) };
    }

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
      // A father that is not a ToolV1 becomes null through the "as" cast; passing this links the
      // new value to the exact type object that created it.
      return new Zenrolia.Robotics.Language.Values.ToolV1(father as ToolV1, this);
    }

    /// <summary>
    /// Creates a variable of this type from a stream.
    /// </summary>
    /// <param name="context">Context to be used to get information while deserializing the value.</param>
    /// <returns>Returns the deserialized variable.</returns>
    public override Zenrolia.Robotics.Language.Values.Value CreateValue(DataDeserializationContext context)
    {
      Zenrolia.Robotics.Language.Values.ToolV1 res = new Zenrolia.Robotics.Language.Values.ToolV1(null, this);
      res.Deserialize(context);
      return res;
    }

    /// <summary>
    /// Accepts a visitor.
    /// </summary>
    /// <param name="visitor">Visitor to accept.</param>
    public override void Accept(IToolTypeVisitor visitor)
    {
      // A null visitor is rejected with ArgumentNullException before any dispatch happens.
      if (visitor == null)
      {
        throw new ArgumentNullException("visitor");
      }
      visitor.Visit(this);
    }

    /// <summary>
    /// Built on first read: "*" gives a tool from two tools, and "&lt;&gt;" and "=" give a boolean;
    /// the operands are this object, not Instance.
    /// </summary>
    private IList<BinaryOperator> m_binaryOperators;
  }
}
