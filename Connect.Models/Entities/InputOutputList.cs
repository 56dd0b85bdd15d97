/*
 * Holds the I/O points of one device, identified by DeviceIdentifier, and gives access to them by
 * InputType. The constructor starts every instance with the same eleven points and display names,
 * and the dictionary constructor then attaches point ids to the types it contains. Points can be
 * read through an indexer that throws when a type is missing, or through one named property per
 * type that never throws. Each named setter copies only the status byte into the matching point.
 * ActiveZensaVexion and UpdateInProgress notify bindings when changed.
 */
using Connect.Library;
using Connect.Models.Enums;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities
{
    public sealed class InputOutputList : CommonBase
    {
        #region Local Fields

        private List<InputOutput> _ioPoint;
        private bool _inProgress;
        private bool _activeGarbeniaConnection;

        #endregion

        #region Public Properties

        public string DeviceIdentifier { get; set; }
        
        public bool ActiveZensaVexion
        {
            get => _activeGarbeniaConnection;
            set
            {
                _activeGarbeniaConnection = value;
                RaisePropertyChanged("ActiveZensaVexion");
            }
        }

        /// <summary>
        /// Replacing the list raises no notification, and later lookups search the new list. If the
        /// new list holds two points of one type, the first one is used.
        /// </summary>
        public List<InputOutput> IOPoints
        {
            get => _ioPoint;
            set => _ioPoint = value;
        }

        /// <summary>
        /// Indexer to get the value of an Input/Output available in the Input/Output list, with the type matching the passed in type value
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public InputOutput this[InputType type]
        {
            get
            {
                // Returns the first point whose Id matches; a type absent from the list raises
                // KeyNotFoundException naming that type.
                return _ioPoint.FirstOrDefault(io => io.Id == type)
                    ?? throw new KeyNotFoundException($"Input/Output with type {type} not found.");
            }
        }

        // Same as retrieving values from indexer, but does not throw when an InputType is not available
        public InputOutput IN1
        {
            get => GetPoint(InputType.IN1);
            set
            {
                // Each named setter ignores an empty incoming point. It then copies only
                // CurrentValue into the stored point, leaving the stored name and point id, and
                // raises the notification for its own property name.
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.IN1);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("IN1");
            }
        }

        public InputOutput IN2
        {
            get => GetPoint(InputType.IN2);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.IN2);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("IN2");
            }
        }

        public InputOutput IN3
        {
            get => GetPoint(InputType.IN3);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.IN3);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("IN3");
            }
        }

        public InputOutput IN4
        {
            get => GetPoint(InputType.IN4);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.IN4);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("IN4");
            }
        }

        public InputOutput TPR
        {
            get => GetPoint(InputType.TPR);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.TPR);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("TPR");
            }
        }

        public InputOutput OC1
        {
            get => GetPoint(InputType.OC1);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.OC1);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("OC1");
            }
        }

        public InputOutput OC2
        {
            get => GetPoint(InputType.OC2);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.OC2);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("OC2");
            }
        }

        public InputOutput RLY
        {
            get => GetPoint(InputType.RLY);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.RLY);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("RLY");
            }
        }

        public InputOutput BUZ
        {
            get => GetPoint(InputType.BUZ);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.BUZ);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("BUZ");
            }
        }

        public InputOutput OC3
        {
            get => GetPoint(InputType.OC3);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.OC3);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("OC3");
            }
        }

        public InputOutput OC4
        {
            get => GetPoint(InputType.OC4);
            set
            {
                if (value.IsEmpty) return;
                var input = GetPoint(InputType.OC4);
                if (input.IsEmpty) return;
                input.CurrentValue = value.CurrentValue;
                RaisePropertyChanged("OC4");
            }
        }

        /// <summary>
        /// Falls back to a new InputOutput built with isEmpty false and not added to the list, so
        /// the named getters never return null.
        /// </summary>
        private InputOutput GetPoint(InputType inputType) => _ioPoint.FirstOrDefault(io => io.Id == inputType) 
            ?? new InputOutput(false);

        /// <summary>
        /// Excluded from JSON.
        /// </summary>
        [JsonIgnore]
        public bool UpdateInProgress
        {
            get => _inProgress;
            set
            {
                _inProgress = value;
                RaisePropertyChanged("UpdateInProgress");
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Creates the eleven points in this order, each with PointId -1; ToString lists them in
        /// the same order. TPR, RLY and BUZ take their names from DisplayStrings, and the others
        /// use fixed text.
        /// </summary>
        public InputOutputList()
        {
            DeviceIdentifier = string.Empty;
            _inProgress = false;
            _activeGarbeniaConnection = false;

            _ioPoint =
            [
                new InputOutput(InputType.IN1, "IN1"),
                new InputOutput(InputType.IN2, "IN2"),
                new InputOutput(InputType.IN3, "IN3"),
                new InputOutput(InputType.IN4, "IN4"),
                new InputOutput(InputType.TPR, DisplayStrings.InternalTamper),
                new InputOutput(InputType.OC1, "OC1"),
                new InputOutput(InputType.OC2, "OC2"),
                new InputOutput(InputType.RLY, DisplayStrings.Relay),
                new InputOutput(InputType.BUZ, DisplayStrings.InternalBuzzer),
                new InputOutput(InputType.OC3, "OC3 (LED)"),
                new InputOutput(InputType.OC4, "OC4 (Ext BUZ)")
            ];
        }

        /// <summary>
        /// Keeps the full default point list even when flagged empty.
        /// </summary>
        public InputOutputList(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public InputOutputList(Dictionary<InputType, int> ioPoints, string deviceIdentifier) : this()
        {
            // A null dictionary throws ArgumentNullException.
            ArgumentNullException.ThrowIfNull(ioPoints, nameof(ioPoints));
            DeviceIdentifier = deviceIdentifier;

            // Types missing from the dictionary keep PointId -1, and keys for types not in the
            // list are ignored. For example, a dictionary holding only IN1 mapped to 5 sets IN1's
            // PointId to 5 and leaves the other ten at -1.
            foreach (InputOutput io in IOPoints)
            {
                if (ioPoints.TryGetValue(io.Id, out int value))
                {
                    io.PointId = value;
                }
            }

            IsEmpty = false;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// An empty list prints "Empty"; otherwise the result holds one line per point from
        /// InputOutput.ToString, each ending with a line break.
        /// </summary>
        public override string ToString()
        {
            if (IsEmpty)
            {
                return "Empty";
            }

            System.Text.StringBuilder sb = new();
            foreach (InputOutput io in IOPoints)
            {
                sb.AppendLine(io.ToString());
            }
            return sb.ToString();
        }
        #endregion
    }
}
