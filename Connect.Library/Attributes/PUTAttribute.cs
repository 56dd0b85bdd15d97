namespace Connect.Library.Attributes
{
	using System;

	/// <remarks>
	/// Only the URLs for this endpoint should contain the PUT decoration.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class PUTAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// Value defaults to true, so [PUT(false)] is needed to mark a field as not PUT.
		/// </summary>
		public PUTAttribute() => Value = true;

		public PUTAttribute(bool value) => this.Value = value;
	}
}
