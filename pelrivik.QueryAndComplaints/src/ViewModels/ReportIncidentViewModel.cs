/*
 * Holds the state of an incident-report screen for data binding: the incident type passed in, a
 * new Incident made at construction, and a picture as a Base64 string and as raw bytes. Each
 * setter ignores an unchanged value and otherwise raises PropertyChanged with the property's name.
 */
using System;
using System.Runtime.CompilerServices;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.ViewModels;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class ReportIncidentViewModel : BaseViewModel, System.ComponentModel.INotifyPropertyChanged
	{
        public ReportIncidentViewModel(INavigation navigation, IncidentType incidentType) : base(navigation)
        {
            IncidentType = incidentType;
            // Starts each report with an empty Incident rather than null.
            Incident = new Incident();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the IncidentType setter raises
        /// "IncidentType" without passing it.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        IncidentType _incidentType;
        public IncidentType IncidentType
        {
            get { return _incidentType; }
            set
            {
                if (Equals(_incidentType, value)) return;
                _incidentType = value;
                OnPropertyChanged();
            }
        }

        Incident _incident;
        public Incident Incident
        {
            get { return _incident; }
            set
            {
                if (Equals(_incident, value)) return;
                _incident = value;
                OnPropertyChanged();
            }
        }

        private string _defectPictureBase64;
        public string DefectPictureBase64
        {
            get { return _defectPictureBase64; }
            set
            {
                // Ordinal: only an identical string, or null to null, counts as unchanged.
                if (string.Equals(_defectPictureBase64, value, StringComparison.Ordinal)) return;
                _defectPictureBase64 = value;
                OnPropertyChanged();
            }
        }

        byte[] _photoBytes;
        public byte[] PhotoBytes
        {
            get { return _photoBytes; }
            set
            {
                // Array Equals compares references, so a new array with identical bytes still
                // notifies, while editing bytes inside the current array does not.
                if (Equals(_photoBytes, value)) return;
                _photoBytes = value;
                OnPropertyChanged();
            }
        }
    }
}
