/*
 * Field attribute that holds a nullable Type, which the parameterless constructor leaves null.
 */
namespace Connect.Library.Attributes
{
	using System;

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ResponseAttribute : Attribute
	{
		public Type? Value { get; set; }

		public ResponseAttribute() : base() { }

		public ResponseAttribute(Type value)
		{
			this.Value = value;
		}
	}
}
