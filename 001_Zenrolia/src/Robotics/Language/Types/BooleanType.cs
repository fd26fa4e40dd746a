/*
 * Describes the boolean type of the robot language as one shared, lazily created instance that
 * maps to the CLR bool type. Its operator lists tell a checker which unary and binary operations
 * accept booleans and what they yield. Its two CreateValue methods give either a fresh Bool, or
 * one filled from saved data by calling Deserialize on the new value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
   /// <summary>
   /// Defines the structure for the Boolean V+ type
   /// </summary>
   [Serializable]
   public sealed class BooleanType
      : SimpleType
   {
      /// <summary>
      /// The V+ name of this type
      /// </summary>
      public const string TypeName = "bool";

      #region Instance management

      /// <summary>
      /// Gets the singleton instance of this type
      /// </summary>
      public static BooleanType Instance { get { return _instance ?? (_instance = new BooleanType()); } }
      /// <summary>
      /// Cached singleton; stays null until Instance is first read, after which every caller gets
      /// the same object.
      /// </summary>
      private static BooleanType _instance;

      #endregion

      private BooleanType()
         : base(TypeName, typeof(bool), false)
      {
      }

      #region AbstractType implementation

      /// <summary>
      /// Gets the unary operators implemented by this type.
      /// </summary>
      public override System.Collections.Generic.IList<UnaryOperator> UnaryOperators
      {
         get
         {
            // Built on first read rather than in the constructor: the entries reference Instance,
            // and reading Instance while the constructor runs would find _instance still null and
            // start constructing another object.
            return m_unaryOperators
                   ??
                   (m_unaryOperators =
                    new[]
                       {
                          // not
                          new UnaryOperator("not", Instance, Instance)
                       }
                      );
         }
      }
      private UnaryOperator[] m_unaryOperators;

      /// <summary>
      /// Gets the binary operators implemented by this type.
      /// </summary>
      public override System.Collections.Generic.IList<BinaryOperator> BinaryOperators
      {
         get
         {
            // Each entry lists name, result type, then left and right operand types, so "a xor b"
            // on two booleans resolves to a boolean; "=" and "eq" have separate entries with the
            // same signature, so either spelling type-checks alike.
            return m_binaryOperators
                   ??
                   (m_binaryOperators =
                    new[]
                       {
                          // and
                          new BinaryOperator("and", Instance, Instance, Instance),
                          // or
                          new BinaryOperator("or", Instance, Instance, Instance),
                          // xor
                          new BinaryOperator("xor", Instance, Instance, Instance),
                          // =
                          new BinaryOperator("=", Instance, Instance, Instance),
                          // eq
                          new BinaryOperator("eq", Instance, Instance, Instance),
                          // ne
                          new BinaryOperator("ne", Instance, Instance, Instance)
                       }
                      );
         }
      }
      private BinaryOperator[] m_binaryOperators;

      #region Instantiation management

      /// <inheritdoc />
      public override Values.Value CreateValue()
      {
         return new Bool();
      }

      /// <inheritdoc />
      public override Values.Value CreateValue(DataDeserializationContext context)
      {
         var value_result = new Bool();
         // The empty Bool is filled from the context here, so a value is only returned after
         // Deserialize has run on it.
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
         // Passing this, typed as BooleanType, picks the visitor's boolean overload of Visit.
         visitor.Visit(this);
      }

      #endregion
   }
}
