// Stand-in for Estimotes.Xplat: the beacon regions, their enter/exit events and the manager that
// monitors them. The phone's Bluetooth hears no beacons here, so monitored regions are kept and
// no region is ever entered.
using System;
using System.Collections.Generic;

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

        private sealed class PhoneBeaconManager : IBeaconManager
        {
            private readonly List<BeaconRegion> _monitoring = new List<BeaconRegion>();

            public event EventHandler<BeaconRegionStatusChangedEventArgs> RegionStatusChanged;

            public void StartMonitoring(BeaconRegion region) => _monitoring.Add(region);

            public void StopAllMonitoring() => _monitoring.Clear();

            public void StopAllRanging()
            {
            }
        }
    }
}
