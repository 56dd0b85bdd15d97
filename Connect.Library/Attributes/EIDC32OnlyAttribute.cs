namespace Connect.Library.Attributes
{
	using System;

	/// <summary>
	/// To be <see langword="true" /> if the service is only meant to cover portions of the ECA, which is only available for EIDC32.
	/// </summary>
	public sealed class EIDC32OnlyAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// Applying it with no argument means true; pass false to opt out explicitly.
		/// </summary>
		public EIDC32OnlyAttribute() => Value = true;

		public EIDC32OnlyAttribute(bool value) => this.Value = value;
	}
}
