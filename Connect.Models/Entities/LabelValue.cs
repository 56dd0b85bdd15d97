/*
 * A display row made of a label and a text value, or a title row when built with the label-only
 * constructor. Each typed constructor converts its value to text. The private SetProperty helpers
 * raise a change notification only when the new value differs.
 */
using Connect.Library;

namespace Connect.Models.Entities
{
	public sealed class LabelValue : CommonBase
	{
		#region Local Fields

		private string _label;
		private string _value;
		private bool _title;

		#endregion

		#region Public Properties

		public string Label
		{
			get => _label;
			set => SetProperty(ref _label, value, nameof(Label));
		}

		public string Value
		{
			get => _value;
			set => SetProperty(ref _value, value, nameof(Value));
		}

		public bool Title
		{
			get => _title;
			set => SetProperty(ref _title, value, nameof(Title));
		}

		#endregion

		#region Constructors

		private LabelValue()
		{
			_title = false;
			_label = string.Empty;
			_value = string.Empty;
		}

		public LabelValue(string label) : this()
		{
			_title = true;
			Label = label;
		}

		public LabelValue(string label, string value) : this()
		{
			Label = label;
			Value = value;
		}

		public LabelValue(string label, int value) : this()
		{
			Label = label;
			Value = value.ToString();
		}

		public LabelValue(string label, ushort value) : this()
		{
			Label = label;
			Value = value.ToString();
		}

		public LabelValue(string label, long value) : this()
		{
			Label = label;
			Value = value.ToString();
		}

		public LabelValue(string label, bool value) : this()
		{
			Label = label;
			// Booleans show as the DisplayStrings.True or False text rather than the result of
			// bool.ToString.
			Value = value ? DisplayStrings.True : DisplayStrings.False;
		}

		public LabelValue(string label, DateTime value) : this()
		{
			Label = label;
			// The "g" format gives the short date and short time of the current culture.
			Value = value.ToString("g");
		}

		public LabelValue(bool isEmpty) : this()
		{
			// Sets the inherited field directly; the label and value stay empty strings.
			_isEmpty = isEmpty;
		}

		private void SetProperty(ref string field, string value, string propertyName)
		{
			// Because the fields start as empty strings, assigning an empty label or value in a
			// constructor raises no notification.
			if (field != value)
			{
				field = value;
				RaisePropertyChanged(propertyName);
			}
		}

		private void SetProperty(ref bool field, bool value, string propertyName)
		{
			if (field != value)
			{
				field = value;
				RaisePropertyChanged(propertyName);
			}
		}
		#endregion
	}
}
