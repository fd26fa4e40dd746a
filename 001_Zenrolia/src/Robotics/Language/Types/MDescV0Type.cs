/*
 * Describes the V0 motion descriptor as a lazily created singleton structure type with eight named
 * fields. Its operators blend two descriptors into a new one and compare two descriptors for
 * equality or inequality, giving a boolean. CreateValue makes an MDescV0, either empty or filled
 * from saved data through Deserialize.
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
   /// Defines the structure for the MDesc V0 V+ type
   /// </summary>
   [Serializable]
   public sealed class MDescV0Type
      : SystemStructType
   {
      /// <summary>
      /// The V+ name of this type
      /// </summary>
      public const string TypeName = "mdesc";

      #region Instance management

      /// <summary>
      /// The singleton instance of this type
      /// </summary>
      public static MDescV0Type Instance => _instance ?? (_instance = new MDescV0Type());

      /// <summary>
      /// Null until Instance is first read; afterwards the one shared MDescV0Type.
      /// </summary>
      private static MDescV0Type _instance;

      #endregion

      #region AbstractType implementation

      /// <summary>
      /// Gets the binary operators implemented by this type.
      /// </summary>
      public override IList<BinaryOperator> BinaryOperators
      {
         get
         {
            // The operands use this, which on the singleton is the same object as Instance; blend
            // takes two descriptors and yields a third, while eq and ne both take two descriptors
            // and yield a boolean.
            return
               m_binaryOperators
               ??
               (
                  m_binaryOperators =
                     new[]
                        {
                           // blend
                           // Returns a motion descriptor which is the union of two other motion descriptors, dx+dy.
                           new BinaryOperator("blend", this, this, this),
                           // eq
                           // Equality comparisons of type mot_desc yield the value true if the fields are equal
                           new BinaryOperator("eq", BooleanType.Instance, this, this),
                           // ne
                           // Inequality comparisons of type mot_desc yield the value true if the fields are unequal
                           new BinaryOperator("ne", BooleanType.Instance, this, this)
                        }
               );
         }
      }
      private IList<BinaryOperator> m_binaryOperators;

      /// <summary>
      /// Constructor use by the singleton
      /// </summary>
      private MDescV0Type()
         : base(TypeName, CreateFields())
      {
      }

      /// <summary>
      /// Static because it is evaluated as an argument to the base constructor, before the instance
      /// exists.
      /// </summary>
      private static IList<SystemFieldType> CreateFields()
      {
         // Seven of the eight fields share this numeric type; only blend uses BlendingV0Type. The
         // names are the ones MDesc and MDescV0 read and write.
         NumType num_type = NumType.Instance;

         return
           new[]
           {
              new SystemFieldType("accel", num_type),
              new SystemFieldType("vel", num_type),
              new SystemFieldType("decel", num_type),
              new SystemFieldType("tvel", num_type),
              new SystemFieldType("rvel", num_type),
              new SystemFieldType("blend", BlendingV0Type.Instance),
              new SystemFieldType("leave", num_type),
              new SystemFieldType("reach", num_type)
           };
      }

      #region Instantiation management

      /// <inheritdoc />
      public override Value CreateValue()
      {
         return new MDescV0();
      }

      /// <inheritdoc />
      public override Value CreateValue(DataDeserializationContext context)
      {
         var value_result = new MDescV0();
         // Deserialize reads the saved descriptor into the new MDescV0 before it is returned.
         value_result.Deserialize(context);
         return value_result;
      }

      #endregion

      #endregion
   }
}
