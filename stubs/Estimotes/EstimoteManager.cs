// Stand-in for Estimotes.Xplat: the beacon regions, their enter/exit events and the manager that
// monitors them. The phone's Bluetooth hears no beacons here: the phone reports a region entered
// or left (Report), and the manager raises the event for a region it monitors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Estimotes
{
    public enum BeaconInitStatus { Success, BluetoothMissing, BluetoothOff, LocationServicesDisabled, PermissionDenied, Unknown }

    public class BeaconRegion
    {
        public BeaconRegion(string identifier, string uuid, ushort? major = null, ushort? minor = null)
        {
            Identifier = identifier;
            Uuid = uuid;
            Major = major;
            Minor = minor;
        }

        public string Identifier { get; }
        public string Uuid { get; }
        public ushort? Major { get; }
        public ushort? Minor { get; }
    }

    public class BeaconRegionStatusChangedEventArgs : EventArgs
    {
        public BeaconRegionStatusChangedEventArgs(BeaconRegion region, bool isEntering)
        {
            Region = region;
            IsEntering = isEntering;
        }

        public BeaconRegion Region { get; }
        public bool IsEntering { get; }
    }

    public interface IBeaconManager
    {
        event EventHandler<BeaconRegionStatusChangedEventArgs> RegionStatusChanged;
        Task<BeaconInitStatus> Initialize(bool backgroundMonitoring = false);
        void StartMonitoring(BeaconRegion region);
        void StopAllMonitoring();
        void StopAllRanging();
    }

    public static class EstimoteManager
    {
        private static IBeaconManager _instance;

        /// <summary>The phone's beacon manager.</summary>
        public static IBeaconManager Instance
        {
            get { return _instance ?? (_instance = new PhoneBeaconManager()); }
            set { _instance = value; }
        }
    }

    /// <summary>The phone's manager: Bluetooth is on, and the regions the app monitors can be entered and left.</summary>
    public sealed class PhoneBeaconManager : IBeaconManager
    {
        private readonly List<BeaconRegion> _monitoring = new List<BeaconRegion>();

        public event EventHandler<BeaconRegionStatusChangedEventArgs> RegionStatusChanged;

        public Task<BeaconInitStatus> Initialize(bool backgroundMonitoring = false) => Task.FromResult(BeaconInitStatus.Success);

        public void StartMonitoring(BeaconRegion region)
        {
            lock (_monitoring)
                _monitoring.Add(region);
        }

        public void StopAllMonitoring()
        {
            lock (_monitoring)
                _monitoring.Clear();
        }

        public void StopAllRanging()
        {
        }

        /// <summary>The phone entered or left the monitored region of that identifier (case aside); false when none is monitored.</summary>
        public bool Report(string identifier, bool isEntering)
        {
            BeaconRegion region;
            lock (_monitoring)
                region = _monitoring.FirstOrDefault(r => string.Equals(r.Identifier, identifier, StringComparison.OrdinalIgnoreCase));
            if (region == null)
                return false;
            RegionStatusChanged?.Invoke(this, new BeaconRegionStatusChangedEventArgs(region, isEntering));
            return true;
        }
    }
}
