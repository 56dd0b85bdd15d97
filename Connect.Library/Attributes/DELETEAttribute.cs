namespace Connect.Library.Attributes
{
	using System;

	/// <remarks>
	/// Only the URLs for this endpoint should contain the DELETE decoration.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DELETEAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// A bare [DELETE] sets Value to true; passing false turns the marker off.
		/// </summary>
		public DELETEAttribute() => Value = true;

		public DELETEAttribute(bool value) => this.Value = value;
	}
}
