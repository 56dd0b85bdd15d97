namespace Connect.Library.Attributes
{
	using System;

	/// <remarks>
	/// Only the URLs for this endpoint should contain the GET decoration.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class GETAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// Defaults to true, so a bare [GET] is enough; [GET(false)] turns it off.
		/// </summary>
		public GETAttribute() => Value = true;

		public GETAttribute(bool value) => this.Value = value;
	}
}
