/*
 * Describes the robot language's trajectory-constraints type as one shared instance that reports a
 * weight of 1 and offers no binary operators. It also makes Traj values, either at their default
 * or filled from a deserialization context. Callers reach it through Instance, because the
 * constructor is private.
 */
using System;
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Values;

namespace Zenrolia.Robotics.Types
{
   [Serializable]
   public sealed class TrajType : RoboticsType
   {
      public const string TypeName = "traj";
      /// <summary>
      /// Built by Instance the first time it is read, then returned on every later read.
      /// </summary>
      static TrajType _instance;

      IList<BinaryOperator> m_binaryOperators;

      public override int Weight
      {
         get { return 1; }
      }

      public override IList<BinaryOperator> BinaryOperators
      {
         get
         {
            // Built on first read as an empty array, so callers get a fixed-size list that
            // contains no operators.
            return m_binaryOperators ?? (m_binaryOperators = new BinaryOperator[0]);
         }
      }

      public static TrajType Instance
      {
         get { return _instance ?? (_instance = new TrajType()); }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TrajType"/> class.
      /// </summary>
      TrajType() : base("Trajectories constraints", true) { }

      /// <summary>
      /// Create an instance of this value type, initialized to its default value.
      /// Called by the System on a operator creation when no value is assigned.
      /// </summary>
      /// <returns>See summary.</returns>
      /// <seealso cref="Zenrolia.Robotics.Language.Types"/>
      public override Value CreateValue()
      {
         // Each call returns a new Traj, so values made for different operators never share state.
         return new Traj();
      }

      /// <summary>
      /// Constructor used to deserialize a value
      /// </summary>
      /// <param name="context">
      /// Deserialization context containing the data of the value
      /// </param>
      /// <returns>
      /// A valid Value instance
      /// </returns>
      public override Value CreateValue(DataDeserializationContext context)
      {
         // Starts from the same default as the parameterless overload; Deserialize then overwrites
         // it from the context data.
         Traj value = new Traj();
         value.Deserialize(context);
         return value;
      }
   }
}
