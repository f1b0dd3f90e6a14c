// Stand-in for MvvmLightLibs' GalaSoft.MvvmLight.Command.EventToCommand (MvvmLight's Platform/Extras assembly),
// not served: the trigger action that hands an element's event to a command, its arguments optionally passed
// through an IEventArgsConverter.
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.galasoft.ch/mvvmlight", "GalaSoft.MvvmLight.Command")]

namespace GalaSoft.MvvmLight.Command
{
    public class EventToCommand : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(EventToCommand));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(EventToCommand));

        public static readonly DependencyProperty EventArgsConverterParameterProperty =
            DependencyProperty.Register(nameof(EventArgsConverterParameter), typeof(object), typeof(EventToCommand));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool PassEventArgsToCommand { get; set; }

        public IEventArgsConverter EventArgsConverter { get; set; }

        public object EventArgsConverterParameter
        {
            get { return GetValue(EventArgsConverterParameterProperty); }
            set { SetValue(EventArgsConverterParameterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            var element = AssociatedObject as UIElement;
            if (element != null && !element.IsEnabled)
                return;

            var command = Command;
            var commandParameter = CommandParameter;
            if (commandParameter == null && PassEventArgsToCommand)
                commandParameter = EventArgsConverter == null ? parameter : EventArgsConverter.Convert(parameter, EventArgsConverterParameter);

            if (command != null && command.CanExecute(commandParameter))
                command.Execute(commandParameter);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new EventToCommand();
        }
    }
}
