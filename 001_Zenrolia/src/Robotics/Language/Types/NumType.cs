/*
 * Describes the numeric type as a lazily created singleton backed by the CLR double type. Its
 * binary table covers arithmetic, pow and fmod, which yield numbers, and six comparisons, which
 * yield booleans. Its unary table has a single "~" operator from number to number. CreateValue
 * gives a Num, empty or filled from saved data, and Accept hands the type to a simple-type
 * visitor.
 */
using System;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
   /// <summary>
   /// Defines the structure for the numeric V+ type
   /// </summary>
   [Serializable]
   public sealed class NumType
      : SimpleType
   {
      /// <summary>
      /// The V+ name of this type
      /// </summary>
      public const string TypeName = "num";

      #region Instance management

      /// <summary>
      /// Gets the singleton instance
      /// </summary>
      public static NumType Instance { get { return _instance ?? (_instance = new NumType()); } }
      /// <summary>
      /// Stays null until Instance is first read, then holds the one NumType that every table and
      /// caller shares.
      /// </summary>
      private static NumType _instance;

      #endregion

      #region AbstractType implementation

      /// <summary>
      /// Gets the binary operators implemented by this type.
      /// </summary>
      public override System.Collections.Generic.IList<BinaryOperator> BinaryOperators
      {
         get
         {
            // Each entry lists name, result type, then left and right operand types: "a + b" on
            // two numbers yields a number, while "a < b" or "a <> b" yields a boolean.
            return m_binaryOperators
                   ??
                   (m_binaryOperators =
                    new[]
                       {
                          // pow
                          new BinaryOperator("pow", Instance, Instance, Instance),
                          // *
                          new BinaryOperator("*", Instance, Instance, Instance),
                          // /
                          new BinaryOperator("/", Instance, Instance, Instance),
                          // +
                          new BinaryOperator("+", Instance, Instance, Instance),
                          // -
                          new BinaryOperator("-", Instance, Instance, Instance),
                          // fmod
                          new BinaryOperator("fmod", Instance, Instance, Instance),
                          // <
                          new BinaryOperator("<", BooleanType.Instance, Instance, Instance),
                          // >
                          new BinaryOperator(">", BooleanType.Instance, Instance, Instance),
                          // <=
                          new BinaryOperator("<=", BooleanType.Instance, Instance, Instance),
                          // >=
                          new BinaryOperator(">=", BooleanType.Instance, Instance, Instance),
                          // =
                          new BinaryOperator("=", BooleanType.Instance, Instance, Instance),
                          // <>
                          new BinaryOperator("<>", BooleanType.Instance, Instance, Instance)
                       }
                      );
         }
      }
      private System.Collections.Generic.IList<BinaryOperator> m_binaryOperators;

      /// <summary>
      /// Gets the unary operators implemented by this type.
      /// </summary>
      public override System.Collections.Generic.IList<UnaryOperator> UnaryOperators
      {
         get
         {
            // Built lazily so that the reference to Instance finds the already assigned singleton;
            // "~" takes one number and returns a number.
            return m_unaryOperators
                   ??
                   (m_unaryOperators =
                    new[]
                       {
                          // ~
                          new UnaryOperator("~", Instance, Instance)
                       }
                      );
         }
      }
      private System.Collections.Generic.IList<UnaryOperator> m_unaryOperators;

      /// <summary>
      /// Constructor use by the singleton
      /// </summary>
      private NumType()
         : base(TypeName, typeof(double), false)
      {
      }

      #region Instantiation management

      /// <inheritdoc />
      public override Value CreateValue()
      {
         // A fresh Num with nothing read from saved data.
         return new Num();
      }

      /// <inheritdoc />
      public override Value CreateValue(DataDeserializationContext context)
      {
         // Construct empty, then fill from the context with Deserialize, the same two-step pattern
         // every type here uses.
         var value_result = new Num();
         value_result.Deserialize(context);
         return value_result;
      }

      #endregion

      #endregion

      #region IVisitable<ISimpleTypeVisitor> Members

      /// <summary>
      /// Accepts a visitor on this object
      /// </summary>
      /// <param name="visitor">Visitor object</param>
      public override void Accept(ISimpleTypeVisitor visitor)
      {
         // Passing this, typed as NumType, picks the visitor's numeric overload of Visit.
         visitor.Visit(this);
      }

      #endregion
   }
}
