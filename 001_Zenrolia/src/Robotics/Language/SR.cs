namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Texts of the identifier classes. They are not in the tree: each returns its own name as a
	/// placeholder.
	/// </summary>
	internal static class SR
	{
		public const string ProxyIdentifier_Ctor_CollectionPointerIsNull = nameof(ProxyIdentifier_Ctor_CollectionPointerIsNull);
		public const string IIdentifier_Accept_Visitor = nameof(IIdentifier_Accept_Visitor);
		public const string RootIdentifier_CtorArgsNameNull = nameof(RootIdentifier_CtorArgsNameNull);
	}
}
