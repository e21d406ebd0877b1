/*
 * Backs bindable properties: a setter calls SetProperty, which stores the value, raises
 * PropertyChanged named after the calling property, and returns whether it changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Todolist.Commons
{
    /// <summary>
    /// 값이 바뀔 때만 PropertyChanged를 알리는 바인딩용 기반 클래스
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // An equal value returns false and raises no event, so repeated assignments stay
            // silent.
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;

            storage = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
