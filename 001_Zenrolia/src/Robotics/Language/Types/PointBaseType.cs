/*
 * Describes the point type as a lazily created singleton built directly on AbstractType. It has
 * two fields: trsf, of the transform type, and config, of the configuration base type.
 */
using System;
using System.Collections.Generic;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
  //PointType is the type of all POINT. 
  [Serializable]
  public sealed class PointBaseType
      : AbstractType
   {
      /// <summary>
      /// The V+ name of this type
      /// </summary>
      public const string TypeName = "point";
      /// <summary>
      /// The original name of the '<see cref="TrsfType"/>' field
      /// </summary>
      public const string TrsfFieldName = "trsf";
      /// <summary>
      /// The original name of the '<see cref="ConfigType"/>' field
      /// </summary>
      public const string ConfigFieldName = "config";

      #region Instance management

      /// <summary>
      /// The singleton instance of this type
      /// </summary>
      public static PointBaseType Instance { get { return _instance ?? (_instance = new PointBaseType()); } }
      /// <summary>
      /// Null until Instance is first read, then the one shared PointBaseType.
      /// </summary>
      private static PointBaseType _instance;

      #endregion
      /// <summary>
      /// Constructor use by the singleton
      /// </summary>
      private PointBaseType()
         : base(TypeName, CreateFields())
      {
      }

      /// <summary>
      /// Static because it runs as an argument to the base constructor, before the object exists;
      /// the field names come from TrsfFieldName and ConfigFieldName.
      /// </summary>
      private static IList<SystemFieldType> CreateFields()
      {
         return
           new[]
           {
              new SystemFieldType(TrsfFieldName , TrsfType.Instance),
              new SystemFieldType(ConfigFieldName , ConfigBaseType.Instance)
           };
      }
   }
}
