using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Jointed arm; the public constructor starts with undefined DH offsets and an undefined
    /// flange offset.
    /// </summary>
    internal sealed class AnthropomorphArm : ArmBase
    {
        /// <summary>
        /// The axes are the geometry's, six when the model has no geometry, with one empty
        /// DhParameters per axis.
        /// </summary>
        internal AnthropomorphArm(AnthropomorphModel x_model)
            : base(
                x_model,
                x_model.Geometry?.Axes ?? new Axis[]
                {
                    new Axis(ArtType.Rotoid),
                    new Axis(ArtType.Rotoid),
                    new Axis(ArtType.Rotoid),
                    new Axis(ArtType.Rotoid),
                    new Axis(ArtType.Rotoid),
                    new Axis(ArtType.Rotoid),
                },
                Enumerable.Select(
                    Enumerable.Range(0, x_model.Geometry?.Axes.Length ?? 6),
                    x_index => new DhParameters()),
                double.NaN)
        {
        }

        /// <summary>
        /// Used only by Clone to carry over the current axes, offsets and flange offset instead of
        /// resetting them.
        /// </summary>
        private AnthropomorphArm(IModel x_model, IEnumerable<Axis> x_axes, IEnumerable<DhParameters> x_dhOffsets,
            double x_flangeOffset)
            : base(x_model, x_axes, x_dhOffsets, x_flangeOffset)
        {
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(Name).Append(lx.com(41580));
            // An empty revision is left out together with its separator.
            if (Revision.Length > 0)
            {
                builder.Append(Revision).Append(lx.com(41580));
            }

            // The type converter gives the mount's display text rather than the raw enum name.
            string mount = TypeDescriptor.GetConverter(typeof(MountType)).ConvertToString(Mount);
            return builder.Append(Tuning).Append(lx.com(41582)).Append(mount).Append(lx.com(41579)).ToString();
        }

        public override object Clone()
        {
            // The collections are handed to the base constructor as they are, so whether the clone
            // shares them depends on ArmBase.
            return new AnthropomorphArm(Model, Axes, DhOffsets, FlangeOffset);
        }
    }
}
