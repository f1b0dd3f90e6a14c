using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// ObservableCollection whose items are changed in place: ManualUpdate tells the views to read them again.
    /// </summary>
    public class RangeEnabledObservableCollection<T> : ObservableCollection<T>
    {
        public void ManualUpdate()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    /// <summary>
    /// A flag made of several inputs combined by one operation (the window's "has a validation error" of its text boxes).
    /// </summary>
    public class BooleanOperator : GalaSoft.MvvmLight.ObservableObject
    {
        public enum Operations
        {
            AND,
            OR
        }

        public class Input : GalaSoft.MvvmLight.ObservableObject
        {
            private readonly BooleanOperator owner;
            private bool isSet;

            internal Input(BooleanOperator owner)
            {
                this.owner = owner;
            }

            public bool IsSet
            {
                get { return isSet; }
                set
                {
                    isSet = value;
                    RaisePropertyChanged("IsSet");
                    owner.RaisePropertyChanged("Value");
                }
            }
        }

        private readonly Operations operation;

        public Input[] Inputs { get; }

        public bool Value
        {
            get
            {
                bool result = operation == Operations.AND;
                foreach (var input in Inputs)
                    result = operation == Operations.AND ? result && input.IsSet : result || input.IsSet;
                return result;
            }
        }

        public BooleanOperator(int inputCount, Operations operation)
        {
            this.operation = operation;
            Inputs = new Input[inputCount];
            for (int i = 0; i < inputCount; i++)
                Inputs[i] = new Input(this);
        }
    }
}
