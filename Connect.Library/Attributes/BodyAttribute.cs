/*
 * Field attribute that holds a Type in Value; the parameterless constructor leaves it null.
 */
namespace Connect.Library.Attributes
{
	using System;

	[AttributeUsage(AttributeTargets.Field)]
	public class BodyAttribute : Attribute
	{
		public Type Value { get; set; }

		public BodyAttribute() { }

		public BodyAttribute(Type value)
		{
			this.Value = value;
		}
	}
}
