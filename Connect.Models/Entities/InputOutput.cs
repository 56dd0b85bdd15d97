/*
 * Represents one input or output point of a device: its type, display name, numeric point id and a
 * status byte held in a PointStatus. The active and overridden states, the status icon file name
 * and the status text are all computed from that one byte, so the CurrentValue setter raises
 * notifications for each of them. SetValues copies a queried reading from another instance into
 * this one.
 */
using Connect.Library;
using Connect.Models.Enums;

namespace Connect.Models.Entities
{
    public sealed class InputOutput : CommonBase
    {
        #region Local Fields

        private InputType _id;
        private int _pointId;
        private string _name;
        private PointStatus _pointStatus;

        private bool _valuesQueried;

        #endregion

        #region Public Properties

        public InputType Id
        {
            get => _id;
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public int PointId
        {
            get => _pointId;
            // Point id changes raise no notification.
            set => _pointId = value;
        }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public byte CurrentValue
        {
            get => _pointStatus.Bits;
            set
            {
                _pointStatus.Bits = value;
                RaisePropertyChanged("IsOverridden");
                RaisePropertyChanged("IsActive");
                RaisePropertyChanged("CurrentValue");
                RaisePropertyChanged("StatusImage");
                RaisePropertyChanged("StatusText");
            }
        }

        public bool IsActive
        {
            get => _pointStatus.FinalValue;
            // These derived setters ignore the assigned value and only raise a notification; the
            // state itself changes only through CurrentValue.
            set => RaisePropertyChanged("IsActive");
        }

        public bool IsOverridden
        {
            // Either the override flag or the override value bit marks the point as overridden.
            get => _pointStatus.OverrideFlag || _pointStatus.OverrideValue;
            set => RaisePropertyChanged("IsOverridden");
        }

        public bool ValuesQueried
        {
            get => _valuesQueried;
            set => _valuesQueried = value;
        }

        public string StatusImage
		{
			get
			{
				// The override check comes first, giving four cases: overridden and inactive,
				// overridden and active, inactive, and active.
				if (IsOverridden)
				{
					if (!IsActive)
					{
						return "led_inactive_override_icon.png";
					}

					return "led_active_override_icon.png";
				}
				else if (!IsActive)
				{
					return "led_inactive_icon.png";
				}

				return "led_active_icon.png";
			}
			set => RaisePropertyChanged("StatusImage");
		}
		public string StatusText
		{
			get
			{
				if (IsOverridden)
				{
					if (!IsActive)
					{
						return DisplayStrings.InactiveOverride;
					}

					return DisplayStrings.ActiveOverride;
				}
				else if (!IsActive)
				{
					return DisplayStrings.Inactive;
				}

				return DisplayStrings.Active;
			}
			set => RaisePropertyChanged("StatusText");
		}

        #endregion

        #region Constructors

        public InputOutput()
        {
            // PointId stays -1 until something assigns it, as the InputOutputList dictionary
            // constructor does for the types it finds.
            _pointId = -1;
            _name = string.Empty;
            _pointStatus = new PointStatus(0);
            _valuesQueried = false;
        }

        public InputOutput(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public InputOutput(InputType id, string name) : this()
        {
            Id = id;
            Name = name;
            IsEmpty = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies only the point id and status byte from io, not Id or Name, and records that
        /// values were queried. The byte goes through CurrentValue so every derived property
        /// notifies.
        /// </summary>
        public void SetValues(InputOutput io)
        {
            _pointId = io.PointId;
            CurrentValue = io.CurrentValue;
            _valuesQueried = true;
        }
        public override string ToString() => IsEmpty 
            ? "Empty" 
            : $"{Id}, Point ID: {PointId}, Value: {CurrentValue}, IsActive: {IsActive}, IsOverridden: {IsOverridden}";
        #endregion
    }
}
