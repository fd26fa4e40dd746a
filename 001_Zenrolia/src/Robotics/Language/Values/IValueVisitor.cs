using Zenrolia.Robotics.Values;
using System;
using System.Windows;


namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Double dispatch over value kinds; a new kind needs an overload here.
    /// </summary>
    public interface IValueVisitor
    {
		void Visit(BlendingV0 value);
		void Visit(BlendingV1 value);
		void Visit(Shoulder value);
		void Visit(Elbow value);
		void Visit(Wrist value);
		void Visit(SystemStruct value);
		void Visit(VALStructure value);
		void Visit(Child value);
		void Visit(ExternValue value);
		void Visit(Num value);
		void Visit(Bool value);
		/// <summary>
		/// Refers to the language String value, not System.String.
		/// </summary>
		void Visit(String value);
		void Visit(Screen value);
		void Visit(IoV0Value value);
		void Visit(IoV1Value value);
		void Visit(Traj value);
    }
}
