/*
 * Wraps one resolved variable as a lookup result whose name, type, equality, hash and printed text
 * all come from that variable.
 */
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
	internal class VariableResolverResult : IVariableResolverResult
	{
		#region Public Properties

		public string Name =>
			Variable.Name;

		public IValType Type =>
			Variable.Type;

		public IValVariable Variable { get; }

		#endregion

		#region Constructors

		public VariableResolverResult(IValVariable variable) =>
			Variable = variable;

		#endregion

		#region Public Methods

		public bool Equals( VariableResolverResult other )
		{
			if( other == null ) return false;
			if( ReferenceEquals( this, other ) ) return true;
			// This calls the static object.Equals, so two null variables match and otherwise the
			// variable's own Equals decides.
			return Equals( Variable, other.Variable );
		}

		public override bool Equals( object obj )
		{
			if( obj == null ) return false;
			if( ReferenceEquals( this, obj ) ) return true;
			// The exact type check means an instance of a derived type never equals a base
			// instance.
			if( obj.GetType() != GetType() ) return false;
			return Equals( (VariableResolverResult)obj );
		}

		/// <summary>
		/// Hashes the wrapped variable so equal results hash alike.
		/// </summary>
		public override int GetHashCode() =>
			Variable == null ? 0 : Variable.GetHashCode();

		/// <summary>
		/// Static object.Equals handles nulls first, then calls the virtual Equals.
		/// </summary>
		public static bool operator ==( VariableResolverResult left, VariableResolverResult right ) =>
			Equals( left, right );

		public static bool operator !=( VariableResolverResult left, VariableResolverResult right ) =>
			!Equals( left, right );

		public override string ToString() => $"{Type.Name} {Name}";

		#endregion
	}
}
