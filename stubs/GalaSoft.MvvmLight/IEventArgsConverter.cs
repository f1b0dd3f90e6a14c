// Stand-in for MvvmLightLibs' GalaSoft.MvvmLight.Command.IEventArgsConverter (EventToCommand's argument converter), not served.
namespace GalaSoft.MvvmLight.Command
{
    public interface IEventArgsConverter
    {
        object Convert(object value, object parameter);
    }
}
