using System.ComponentModel;
using System.Runtime.CompilerServices;
using pelrivik.SmartService.MobileDTOs;

namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// A row of the tip-off's suspect list: its number, the details entered so far and whether
    /// they were saved.
    /// </summary>
    public class SuspectListModel : INotifyPropertyChanged
    {
        private int _suspectNo;
        private bool _hasCompletedInfo;

        public event PropertyChangedEventHandler PropertyChanged;

        public int SuspectNo
        {
            get { return _suspectNo; }
            set { _suspectNo = value; OnPropertyChanged(); }
        }

        public SuspectModel Suspect { get; set; }

        public bool HasCompletedInfo
        {
            get { return _hasCompletedInfo; }
            set { _hasCompletedInfo = value; OnPropertyChanged(); }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
