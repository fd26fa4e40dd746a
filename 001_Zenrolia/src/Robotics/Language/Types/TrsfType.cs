/*
 * Defines trsf, a structure of six numeric fields: the x, y and z positions followed by the
 * rotations rx, ry and rz. A single TrsfType, reached through Instance, passes the name "trsf" and
 * this field list to its base. It also lists the operators allowed on transforms: unary "oppose"
 * and binary "+", "*", "=" and "<>". Values are made either as empty Trsf objects or by reading
 * them back from stored data.
 */
namespace Zenrolia.Robotics.Language.Types
{
  using Zenrolia.Robotics.Language.Serialization;
  using Zenrolia.Robotics.Language.Values;
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Represents the type <code>trsf</code> of ACL.
  /// </summary>
  [System.Serializable]
  public sealed class TrsfType : SystemStructType
  {
    /// <summary>
    /// Name of the trsf type.
    /// </summary>
    public const string TypeName = "trsf";

    /// <summary>
    /// Name of the dimension x.
    /// </summary>
    public const string XFieldName = "x";

    /// <summary>
    /// Name of the dimension y.
    /// </summary>
    public const string YFieldName = "y";

    /// <summary>
    /// Name of the dimension z.
    /// </summary>
    public const string ZFieldName = "z";

    /// <summary>
    /// Name of the rotation component around x.
    /// </summary>
    public const string RxFieldName = "rx";

    /// <summary>
    /// Name of the rotation component around y.
    /// </summary>
    public const string RyFieldName = "ry";

    /// <summary>
    /// Name of the rotation component around z.
    /// </summary>
    public const string RzFieldName = "rz";

    /// <summary>
    /// Private, so the only TrsfType is the one that Instance creates on first access.
    /// </summary>
    private TrsfType()
      : base(TypeName, GetFields())
    {
    }

    /// <summary>
    /// With no access modifier this method is private; the order of the array sets the field order
    /// x, y, z, rx, ry, rz that the base receives.
    /// </summary>
    static IList<SystemFieldType> GetFields()
    {
      // All six fields share this single NumType object.
      NumType numType = NumType.Instance;
      return new SystemFieldType[] { new SystemFieldType(XFieldName, numType), new SystemFieldType(YFieldName, numType), new SystemFieldType(ZFieldName, numType), new SystemFieldType(RxFieldName, numType), new SystemFieldType(RyFieldName, numType), new SystemFieldType(RzFieldName, numType), };
    }

    /// <summary>
    /// Filled on the first read of BinaryOperators: "+" and "*" take two transforms and give a
    /// transform, while "&lt;&gt;" and "=" give a boolean.
    /// </summary>
    private IList<BinaryOperator> m_binaryOperators;
    /// <summary>
    /// Filled on the first read of UnaryOperators with "oppose", which maps one transform to
    /// another transform.
    /// </summary>
    private IList<UnaryOperator> m_unaryOperators;

    /// <summary>
    /// Gets the list of valid unary operators for this type.
    /// </summary>
    public override IList<UnaryOperator> UnaryOperators => m_unaryOperators ?? (m_unaryOperators = new UnaryOperator[] { new UnaryOperator("oppose", Instance, Instance) });

    /// <summary>
    /// Gets the list of valid binary operators for this type.
    /// </summary>
    public override IList<BinaryOperator> BinaryOperators => m_binaryOperators ?? (m_binaryOperators = new BinaryOperator[] { new BinaryOperator("+", Instance, Instance, Instance), new BinaryOperator("*", Instance, Instance, Instance), new BinaryOperator("<>", BooleanType.Instance, Instance, Instance), new BinaryOperator("=", BooleanType.Instance, Instance, Instance), });

    /// <summary>
    /// Gets the unique instance of <code>TrsfType</code>.
    /// </summary>
    public static TrsfType Instance => _instance ?? (_instance = new TrsfType());

    /// <summary>
    /// Creates a value of this type.
    /// </summary>
    /// <returns>Returns a value of this type.</returns>
    public override Zenrolia.Robotics.Language.Values.Value CreateValue()
    {
      return new Trsf();
    }

    /// <summary>
    /// Creates a variable of this type from a stream.
    /// </summary>
    /// <param name="context">Context to be used to get information while deserializing the value.</param>
    /// <returns>Returns the deserialized variable.</returns>
    public override Zenrolia.Robotics.Language.Values.Value CreateValue(DataDeserializationContext context)
    {
      // Starts from the same empty Trsf that CreateValue returns, then fills it from the context.
      Trsf res = new Trsf();
      res.Deserialize(context);
      return res;
    }

    private static TrsfType _instance;
  }
}
