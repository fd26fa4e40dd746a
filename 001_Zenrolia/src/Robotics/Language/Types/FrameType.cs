/*
 * Describes the frame type as a lazily created singleton geometric type with one field, trsf, of
 * the transform type. It reports itself as its own FatherType and supports comparisons of two
 * frames that yield a boolean. It creates Frame values either attached to a given father, or with
 * a null father, empty or filled from saved data. Accept passes the frame type to a geometric-type
 * visitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
   /// <summary>
   /// Defines the structure for the Frame V+ type
   /// </summary>
   [Serializable]
   public sealed class FrameType
      : GeometricType
   {
      /// <summary>
      /// The V+ name of this type
      /// </summary>
      public const string TypeName = "frame";
      /// <summary>
      /// The original name of the '<see cref="TrsfType"/>' field
      /// </summary>
      public const string TrsfFieldName = "trsf";
      /// <summary>
      /// Name of world when the user type value is written out (or accessed)
      /// </summary>
      public const string DataWorldName = "world";
      /// <summary>
      /// Name of world when the value is compiled
      /// </summary>
      public const string ValueWorldName = "world[0]";

      #region Instance management

      /// <summary>
      /// The singleton instance of this type
      /// </summary>
      public static FrameType Instance { get { return _instance ?? (_instance = new FrameType()); } }
      /// <summary>
      /// Holds the single FrameType once Instance has been read; before that it is null.
      /// </summary>
      private static FrameType _instance;

      #endregion

      #region AbstractType implementation

      /// <summary>
      /// This type's father is itself as geometric types are the root of geometric object hierarchy
      /// </summary>
      public override GeometricType FatherType { get { return this; } }

      /// <summary>
      /// Gets the binary operators implemented by this type.
      /// </summary>
      public override IList<BinaryOperator> BinaryOperators
      {
         get
         {
            // Lazily built, so the entries can refer to Instance after the singleton exists; "<>"
            // and "ne" share the signature of two frames giving a boolean, so either spelling
            // type-checks the same way.
            return
               m_binaryOperators
               ??
               (
                  m_binaryOperators =
                     new[]
                        {
                           new BinaryOperator("*", Instance, Instance, Instance),
                           // <>
                           // Not equal
                           new BinaryOperator("<>", BooleanType.Instance, Instance, Instance),
                           // ne
                           // Same as <>
                           new BinaryOperator("ne", BooleanType.Instance, Instance, Instance)
                        }
               );
         }
      }
      private IList<BinaryOperator> m_binaryOperators;

      /// <summary>
      /// Constructor use by the singleton
      /// </summary>
      private FrameType()
         : base(TypeName, CreateFields())
      {
      }

      /// <summary>
      /// Static because it runs as an argument to the base constructor, before the object exists,
      /// where instance members cannot be used; the field takes its name from the TrsfFieldName
      /// constant.
      /// </summary>
      private static IList<SystemFieldType> CreateFields()
      {
         return
           new[]
           {
              new SystemFieldType(TrsfFieldName, TrsfType.Instance)
           };
      }

      #region Instantiation management

      /// <summary>
      /// Gets a new value instance of this type with the specified father and 
      /// its members (filling requires to be called manually)
      /// </summary>
      /// <param name="father">The value's father</param>
      /// <returns>The newly created value</returns>
      public override Child CreateValue(Father father)
      {
         // Returns the concrete Frame through the Child return type, so callers attaching it to
         // the given father need no cast.
         return new Frame(father);
      }

      /// <summary>
      /// Gets a new value instance of this type and its members (filling requires to be called manually)
      /// </summary>
      /// <returns>The newly created value</returns>
      public override Value CreateValue()
      {
         return CreateValue(null);
      }

      /// <inheritdoc />
      public override Value CreateValue(DataDeserializationContext context)
      {
         var value_result = new Frame(null);
         // With a null father, the frame read from saved data stands alone; Deserialize fills it
         // before it is returned.
         value_result.Deserialize(context);
         return value_result;
      }

      #endregion

      #endregion

      #region IVisitable<IGeometricTypeVisitor> Members

      /// <summary>
      /// Accepts a visitor on this object
      /// </summary>
      /// <param name="visitor">Visitor object</param>
      public override void Accept(IGeometricTypeVisitor visitor)
      {
         // Passing this, typed as FrameType, selects the visitor's frame overload of Visit.
         visitor.Visit(this);
      }

      #endregion
   }
}
