using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using System;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represent the wrist type
    /// </summary>
    [Serializable]
    public sealed class WristType : EnumType
    {
        /// <summary>
        /// Name of the wrist type
        /// </summary>
        public const string TypeName = "wrist";

        /// <summary>
        /// Data getter
        /// </summary>
        private static WristType m_instance;
        /// <summary>
        /// Data getter
        /// </summary>
        public static WristType Instance { get { return m_instance != null ? m_instance : (m_instance = new WristType()); } }

        /// <summary>
        /// Initialize the type
        /// </summary>
        private WristType()
            : base(TypeName, typeof(Zenrolia.Robotics.Language.Values.WristValue), true)
        {
        }

        /// <summary>
        /// Return a new instance of wrist value
        /// </summary>
        /// <returns>Return a new instance of wrist value</returns>
        public override Zenrolia.Robotics.Language.Values.Value CreateValue()
        { return new Zenrolia.Robotics.Language.Values.Wrist(); }

        #region Visitor
        /// <summary>
        /// Call the right method of the visitor
        /// </summary>
        /// <param name="visitor">Visitor to call</param>
        public override void Accept(ISimpleTypeVisitor visitor)
        { visitor.Visit((EnumType)this);}
        #endregion
    }
}
