// Replacement for the Prism 4 package, which the package registry does not serve.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.ViewModel
{
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // This stub's PropertySupport accepts any member expression, fields included; Prism's
            // version also rejects non-property and static members.
            RaisePropertyChanged(PropertySupport.ExtractPropertyName(propertyExpression));
        }
    }
}
