namespace Connect.Library.Attributes
{
	using System;

	/// <remarks>
	/// Only the URLs for this endpoint should contain the POST decoration.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class POSTAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// A bare [POST] sets Value to true; readers should check Value, not mere presence.
		/// </summary>
		public POSTAttribute() => Value = true;

		public POSTAttribute(bool value) => this.Value = value;
	}
}
