using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Four-axis SCARA arm; axis-3 length and diameter are read from the model, so Model must be a
    /// ScaraModel or these casts throw.
    /// </summary>
    internal sealed class ScaraArm : ArmBase, IScaraArm
    {
        public bool UserCable { get; set; }

        public Axis3Length Length
        {
            get
            {
                return ((ScaraModel)Model).Length;
            }
        }
        
        public Axis3Diameter Diameter
        {
            get
            {
                return ((ScaraModel)Model).Diameter;
            }
        }
        
        /// <summary>
        /// Axes come straight from the geometry; one undefined DH offset is created per axis.
        /// </summary>
        internal ScaraArm(ScaraModel x_model, bool x_usercable)
            : base(x_model, x_model.Geometry.Axes, Enumerable.Select(
                    Enumerable.Range(0, x_model.Geometry.Axes.Length), 
                    x_index => new DhParameters()), double.NaN)
        {
            // UserCable is not part of the model, so it is kept per arm and copied by Clone.
            UserCable = x_usercable;
        }

        private ScaraArm(IModel x_model, IEnumerable<Axis> x_axes, IEnumerable<DhParameters> x_dhOffsets, double 
            x_flangeOffset, bool x_userCable)
            : base(x_model, x_axes, x_dhOffsets, x_flangeOffset)
        {
            UserCable = x_userCable;
        }

        public override string ToString()
        {
            // Diameter and Length are appended through their enum names; UserCable appears as True
            // or False.
            return new System.Text.StringBuilder(Name)
                .Append(lx.com(42494)).Append(Diameter).Append(lx.com(42494)).Append(Length).Append(lx.com(42494))
                .Append(Revision).Append(lx.com(42494)).Append(Tuning).Append(lx.com(42488))
                .Append(TypeDescriptor.GetConverter(typeof(MountType)).ConvertToString(Mount)).Append(lx.com(42485))
                .Append(lx.com(42487)).Append(UserCable).Append(lx.com(42485))
                .ToString();
        }

        public override object Clone()
        {
            return new ScaraArm(Model, Axes, DhOffsets, FlangeOffset, UserCable);
        }
    }
}
