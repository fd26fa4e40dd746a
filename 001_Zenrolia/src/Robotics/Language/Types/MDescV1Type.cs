using System.Collections.Generic;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Singleton motion descriptor type "mdesc" with fixed fields.
    /// </summary>
    [System.Serializable]
    public sealed class MDescV1Type : SystemStructType
    {
        #region Constants

        public const string TypeName = "mdesc";

        #endregion

        #region Fields

        private static MDescV1Type m_instance;

        #endregion

        #region Properties

        public static MDescV1Type Instance => m_instance ?? (m_instance = new MDescV1Type());

        #endregion

        #region Constructors

        private MDescV1Type() : base(TypeName, CreateFields())
        {
        }

        /// <summary>
        /// Field order matters for layout and deserialization, so do not reorder these entries.
        /// </summary>
        private static IList<SystemFieldType> CreateFields()
        {
            var num = NumType.Instance;

            // Every field is numeric except blend, which uses the blend enum; the names are the
            // ones MDesc and MDescV1 read and write.
            return new[]
            {
                new SystemFieldType(@"accel", num),
                new SystemFieldType(@"vel", num),
                new SystemFieldType(@"decel", num),
                new SystemFieldType(@"tvel", num),
                new SystemFieldType(@"rvel", num),
                new SystemFieldType(@"blend", BlendingV1Type.Instance),
                new SystemFieldType(@"leave", num),
                new SystemFieldType(@"reach", num)
            };
        }

        #endregion

        #region Methods

        public override Value CreateValue() => new MDescV1();

        /// <summary>
        /// Creates an empty descriptor first, then fills it from the context.
        /// </summary>
        public override Value CreateValue(DataDeserializationContext context)
        {
            var result = new MDescV1();
            result.Deserialize(context);
            return result;
        }

        #endregion
    }
}
