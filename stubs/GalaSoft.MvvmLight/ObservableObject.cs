// Stand-in for MvvmLightLibs' GalaSoft.MvvmLight.ObservableObject and ViewModelBase (not served).
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace GalaSoft.MvvmLight
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void RaisePropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(GetPropertyName(propertyExpression));
        }

        protected bool Set<T>(Expression<Func<T>> propertyExpression, ref T field, T newValue)
        {
            if (Equals(field, newValue))
                return false;
            field = newValue;
            RaisePropertyChanged(propertyExpression);
            return true;
        }

        protected static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            var body = propertyExpression.Body as MemberExpression;
            if (body == null)
                throw new ArgumentException("Invalid argument", nameof(propertyExpression));
            return body.Member.Name;
        }
    }

    public abstract class ViewModelBase : ObservableObject
    {
        private static bool? _isInDesignMode;

        public bool IsInDesignMode => IsInDesignModeStatic;

        public static bool IsInDesignModeStatic
        {
            get
            {
                if (!_isInDesignMode.HasValue)
                    _isInDesignMode = (bool)DependencyPropertyDescriptor
                        .FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement))
                        .Metadata.DefaultValue;
                return _isInDesignMode.Value;
            }
        }
    }
}
