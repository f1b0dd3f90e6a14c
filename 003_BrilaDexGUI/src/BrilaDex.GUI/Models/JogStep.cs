/*
 * Models one jog increment: an identifier plus a numeric step, where a step of effectively zero
 * means continuous jogging. Value, IsContinuous and FormattedValue are linked. Assigning Value
 * clears any custom text and sends notifications for all three properties, and IsContinuous writes
 * through Value. Both constructors assign through the property setters, so notifications also fire
 * during construction.
 */
namespace BrilaDex.GUI.Models {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Shared.Constants;
    using BrilaDex.GUI.Shared.Helpers;

    public class JogStep : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        int id;
        public int Id {
            get {
                return this.id;
            }

            set {
                this.id = value;
                this.PropertyChanged.Raise(this, "Id");
            }
        }

        double value;
        public double Value {
            get {
                return this.value;
            }

            set {
                this.value = value;
                // Clearing the stored text makes FormattedValue format the new number instead of
                // showing outdated text.
                this.formattedValue = null;
                this.PropertyChanged.Raise(this, "Value");
                this.PropertyChanged.Raise(this, "FormattedValue");
                this.PropertyChanged.Raise(this, "IsContinuous");
            }
        }

        public bool IsContinuous {
            get {
                // Compares against a tolerance rather than exact zero, so tiny floating-point
                // leftovers still count as continuous.
                return Math.Abs(this.value) < SharedConstants.DoubleValueDifference;
            }

            set {
                // True stores 0. False stores the first default cycle-mode increment.
                this.Value = value ? 0 : PMConstants.DefaultJogIncrementsForCycleMode.First().Value;
            }
        }

        string formattedValue;
        public string FormattedValue {
            get {
                // Shows up to six decimals with trailing zeros dropped, e.g. 0.1250000 shows as
                // 0.125 and 2.0 as 2.
                return this.formattedValue ?? this.value.ToString("0.######");
            }

            set {
                // Text set here lasts only until Value is next assigned.
                this.formattedValue = value;
                this.PropertyChanged.Raise(this, "FormattedValue");
            }
        }

        public JogStep(int id, double value) {
            this.Id = id;
            this.Value = value;
        }

        public JogStep(int id) {
            this.Id = id;
            this.Value = 0;
        }
    }
}
