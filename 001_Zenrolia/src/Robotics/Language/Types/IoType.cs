/*
 * Base class for digital I/O types. It fixes the function-call matching weight at 1 and sends
 * ITypeVisitor visitors to their IoType overload. When arrays are read from data in format V0, it
 * sizes them from a size attribute instead of using the base logic.
 */
using System.Diagnostics.CodeAnalysis;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

using System;
using Zenrolia.Robotics.Collections;

namespace Zenrolia.Robotics.Language.Types
{
	/// <summary>
	/// Base class for Digital IO types
	/// </summary>
	[Serializable]
	public abstract class IoType
		: RoboticsType
	{
		/// <summary>
		/// Virtual function from the <see cref="ITypeVisitor"/> interface
		/// </summary>
		/// <param name="visitor">Visitor object</param>
		public abstract void Accept(IIoTypeVisitor visitor);

		/// <summary>
		/// Gets the weight of the type as it appears when compiling a function call.
		/// The weight is the compiler estimator of how well the type matches a function parameter
		/// when compiling a function call
		/// </summary>
		/// <remarks>
		/// Value of the weight is 1
		/// </remarks>
		public override int Weight { get { return 1; } }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Type name</param>
		protected IoType(string name)
			: base(name, false)
		{
		}

		/// <summary>
		/// Creates an array of this type
		/// </summary>
		/// <param name="context">Context of the deserialization</param>
		/// <returns>The array of values.</returns>
		public override Collection CreateArray(DataDeserializationContext context)
		{
			switch (context.format)
			{
			case DataFormat.DATA_V0:
				{
					// The cast requires a V0 context whenever format is V0; when the size
					// attribute lookup yields null the array falls back to one element, while a
					// size of 4 gives four elements.
					var size = (int?)((DataDeserializationContextV0)context).current.Attribute(DataSerializationContextV0.SizeName) ?? 1;
					return CreateArray(size);
				}

			default:
				// Every other format uses the base class's array creation.
				return base.CreateArray(context);
			}
		}

		#region IVisitable<ITypeVisitor> Members

		/// <summary>
		/// Accepts a visitor on this object
		/// </summary>
		/// <param name="visitor">Visitor object</param>
		public override void Accept(ITypeVisitor visitor)
		{
			// Subclasses that don't override this reach visitors as IoType, since the Visit
			// overload is chosen by this class's static type.
			visitor.Visit(this);
		}

		#endregion
	}
}
