namespace Connect.Library.Attributes
{
	using System;

	/// <summary>
	/// Used in methods that dynamically generate properties.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property, Inherited = false)]
	public sealed class PreserveAttribute : Attribute
	{
		/// <summary>
		/// Both flags stay false unless set by name, as in [Preserve(AllMembers = true)].
		/// </summary>
		public bool AllMembers;

		public bool Conditional;
	}
}
