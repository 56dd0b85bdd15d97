namespace Connect.Library.Attributes
{
	using System;

	/// <summary>
	/// Any properties or fields with this attribute will be ignored in any serialization/deserialization process.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class IgnoreAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// A bare [Ignore] skips the field; [Ignore(false)] keeps it in serialization.
		/// </summary>
		public IgnoreAttribute() => Value = true;

		public IgnoreAttribute(bool value) => this.Value = value;
	}
}
