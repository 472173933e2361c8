/*
 * Watches WMI for USB controller devices being attached or detached, and scans the ones already
 * attached. The constructor builds a creation query and a deletion query for
 * Win32_USBControllerDevice, sends both to on_device_changed, starts them and then calls
 * LoadAllDevice once. LoadAllDevice reads each association's Dependent reference and pulls out the
 * VID/PID pair. For one fixed pair it looks the device up in Win32_PnPEntity and logs all its
 * properties. on_device_changed only logs the arrival or removal with the event time.
 */
using System;
using System.Linq;

using System.Management;
using System.Text.RegularExpressions;

namespace rendario.Classes
{
    internal class HidDevice
    {
        public UInt16 m_vendorId;
        public UInt16 m_productId;
        public string m_Name;
        public string m_Description;

        public HidDevice()
        {
            m_Name = null; m_Description = null;
        }
    }
    internal class DeviceManager
    {
        /// <summary>
        /// Static, so each new DeviceManager replaces this array for all instances.
        /// </summary>
        static HidDevice[] m_Devices;

        public DeviceManager()
        {
            m_Devices = new HidDevice[1];

            ManagementScope m_managementScope = new ManagementScope("root\\CIMV2");
            m_managementScope.Options.EnablePrivileges = true;

            // Watch the added
            TimeSpan timeSpan = new TimeSpan(0, 0, 1);
            // The TimeSpan becomes the query's WITHIN polling interval, so changes are noticed
            // within about a second.
            WqlEventQuery wqlEventQueryAdd = new WqlEventQuery("__InstanceCreationEvent", timeSpan, "TargetInstance isa 'Win32_USBControllerDevice'");
            TimeSpan timeSpan2 = new TimeSpan(0, 0, 1);
            WqlEventQuery wqlEventQueryRemove = new WqlEventQuery("__InstanceDeletionEvent", timeSpan2, "TargetInstance isa 'Win32_USBControllerDevice'");

            ManagementEventWatcher eventWatcherAdd = new ManagementEventWatcher();
            eventWatcherAdd.Query = wqlEventQueryAdd;
            TimeSpan watcherAddTimeSpan = new TimeSpan(0, 0, 1);
            eventWatcherAdd.Options.Timeout = watcherAddTimeSpan;
            eventWatcherAdd.EventArrived += new EventArrivedEventHandler(on_device_changed);
            eventWatcherAdd.Start();

            // Watch the removed
            ManagementEventWatcher eventWatcherRemoved = new ManagementEventWatcher();
            eventWatcherRemoved.Query = wqlEventQueryRemove;
            TimeSpan watcherRemoveTimeSpan = new TimeSpan(0, 0, 1);
            eventWatcherRemoved.Options.Timeout = watcherRemoveTimeSpan;
            eventWatcherRemoved.EventArrived += new EventArrivedEventHandler(on_device_changed);
            eventWatcherRemoved.Start();

            LoadAllDevice();
        }

        public void LoadAllDevice()
        {
            ManagementObjectSearcher vendorSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_USBControllerDevice");
            ManagementObjectCollection vendorCollection = vendorSearcher.Get();
            if (vendorCollection != null)
            {
                foreach (ManagementObject vendorCollection_current1 in vendorCollection)
                {
                    // Dependent is a WMI object path of the form Win32_PnPEntity.DeviceID="...",
                    // so after splitting on '=' parts[1] holds the device ID with its quotes still
                    // attached.
                    string[] parts = vendorCollection_current1["Dependent"].ToString().Split(new char[] { '=' });
                    string deviceId = parts[1];
                    Match match = Regex.Match(deviceId, "VID_[0-9|A-F]{4}&PID_[0-9|A-F]{4}");
                    if (match.Success)
                    {
                        ushort vidDevice;
                        // In a match like VID_1234&PID_ABCD the vendor digits start at index 4 and
                        // the product digits at index 13, each four characters parsed as base 16;
                        // for example, 1234 gives 4660.
                        ushort vendorId = Convert.ToUInt16(match.Value.Substring(4, 4), 16);
                        vidDevice = Convert.ToUInt16(match.Value.Substring(13, 4), 16);
                        // Only this one fixed vendor/product pair is looked up further, and every
                        // other USB device is skipped.
                        if (vendorId == 1155 && vidDevice == 1329)
                        {
                            // deviceId still carries the quotes from the object path, so it is
                            // appended directly as the string literal of the WHERE clause.
                            ManagementObjectSearcher v2 = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE DeviceID=" + deviceId);
                            ManagementObjectCollection v2_collect = v2.Get();
                            if (v2_collect != null)
                                foreach (ManagementObject v2_current1 in v2_collect)
                                {
                                    Module1.Log("new obj");
                                    foreach (PropertyData propertyData in v2_current1.Properties)
                                    {
                                        Module1.Log(string.Format("{0}, {1}", propertyData.Name, propertyData.Value));
                                    }
                                }
                        }
                    }
                }
            }
        }

        void on_device_changed(object sender, EventArrivedEventArgs arg)
        {
            // Any failure while reading the event is swallowed, so this callback does not throw
            // back into the watcher.
            try
            {
                string eventName = arg.NewEvent.ClassPath.RelativePath;

                // Get the device from the event
                ManagementBaseObject instance = (ManagementBaseObject)arg.NewEvent.Properties["TargetInstance"].Value;
                // TIME_CREATED counts 100-nanosecond intervals in file-time form, which
                // FromFileTime turns into a local DateTime.
                DateTime timeCreated = DateTime.FromFileTime(Convert.ToInt64(arg.NewEvent.Properties["TIME_CREATED"].Value));
                DateTime localTime = timeCreated;

                // Print the device info
                if (string.Compare(eventName, "__InstanceCreationEvent") == 0)
                {
                    Module1.Log(string.Format("ARRIVAL ({0}) at {1}", instance.Properties["Dependent"].Value, localTime.ToString("o")));
                }
                else if (string.Compare(eventName, "__InstanceDeletionEvent") == 0)
                {
                    Module1.Log(string.Format("REMOVAL ({0}) at {1}", instance.Properties["Dependent"].Value, localTime.ToString("o")));
                }
                else
                {
                    Module1.Log(string.Format("Unknown path: {0}", eventName));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
