using System;
using System.Collections.Generic;
using System.Linq;

using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Language.Types
{
        /// <summary>
        /// Abstract tool type; concrete tools add their own fields through the constructor and are
        /// dispatched by IToolTypeVisitor.
        /// </summary>
        [Serializable]
		public abstract class ToolType : GeometricType 
		{
                /// <summary>/// Name of the tool type./// </summary>
              public const string TypeName = "tool";
              /// <summary>Name of the transformation field in the tool. Type : Trsf</summary>
              public const string TrsfFieldName = "trsf";
              /// <summary>Name of the flange frame field in the tool. Type : Num</summary>
              public const string DataFlangeName = "flange";
              /// <summary>
              /// Indexed form of the flange field name, used where a value path rather than a field
              /// declaration is expected.
              /// </summary>
              public const string ValueFlangeName = "flange[0]";
              /// <summary>Name of the IO client field in the tool. Type : Num</summary>
              public const string IoFieldName = "gripper";
              /// <summary>Name of the otime field in the tool. Type : Num</summary>
              public const string OpenIoFieldName = "otime";
              /// <summary>Name of the ctime field in the tool. Type : Num</summary>
              public const string CloseIoFieldName = "ctime";

              #region Visitor

              /// <summary>
              /// Second visitor entry point, so tool-specific visitors can tell concrete tool kinds
              /// apart.
              /// </summary>
              public abstract void Accept(IToolTypeVisitor visitor);

              #endregion //Visitor

              /// <summary>
              /// Field order is fixed: trsf first, then the subclass fields in the order given,
              /// then flange, gripper, otime and ctime.
              /// </summary>
              protected ToolType(IEnumerable<SystemFieldType>  fields) : 
                        base(TypeName, 
                             (new SystemFieldType[] { new SystemFieldType(TrsfFieldName, TrsfType.Instance)})
                                                    .Concat(fields)
                                                    .Concat(new SystemFieldType[] { new SystemFieldType(DataFlangeName, NumType.Instance),
                                                                                    new SystemFieldType(IoFieldName, NumType.Instance),
                                                                                    new SystemFieldType(OpenIoFieldName, NumType.Instance),
                                                                                    new SystemFieldType(CloseIoFieldName, NumType.Instance)}).ToArray())
             {}

             /// <summary>
             /// A tool type is its own root in the geometric hierarchy.
             /// </summary>
             public override GeometricType FatherType {  get { return this; } }

             /// <summary>
             /// Generic geometric visitors see every tool as a ToolType; the concrete kind is not
             /// exposed here.
             /// </summary>
             public override void Accept(IGeometricTypeVisitor visitor)
             {
                 visitor.Visit(this);
             }
		}
}
