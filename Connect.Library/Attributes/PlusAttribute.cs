namespace Connect.Library.Attributes
{
	using System;

	/// <summary>
	/// Services that are part of the ECA Plus. Not used on endpoints.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class PlusAttribute : Attribute
	{
		public bool Value { get; set; }

		/// <summary>
		/// A bare [Plus] marks a service as ECA Plus; false clears it.
		/// </summary>
		public PlusAttribute() => Value = true;

		public PlusAttribute(bool value) => this.Value = value;
	}
}
