namespace Connect.Library.Attributes
{
	using System;

	/// <remarks>
	/// When <see langword="true" />, prevents the method from expecting a body.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class NoBodyAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// True by default, so a bare [NoBody] means no request body is expected.
		/// </summary>
		public NoBodyAttribute() => Value = true;

		public NoBodyAttribute(bool value) => this.Value = value;
	}
}
