using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace pelrivik.XamUtils.Reposiory.Model
{
    /// <summary>
    /// Base of every synced record: Id is the table key, LastUpdatedTimestamp is when the server
    /// last changed it and InactiveFlag marks a record the server has retired.
    /// </summary>
    public class BaseModel<TId> : INotifyPropertyChanged
    {
        public TId Id { get; set; }

        public DateTime? LastUpdatedTimestamp { get; set; }

        public bool InactiveFlag { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
