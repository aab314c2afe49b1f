// Stand-in for OpenNETCF.Net.Networking, AdapterCollection and Adapter of the Smart Device
// Framework: the device's network adapters. It hands on to
// System.Net.NetworkInformation.NetworkInterface; the loopback interface is left out, as the
// device's adapter list holds only real adapters.
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace OpenNETCF.Net
{
    public static class Networking
    {
        public static AdapterCollection GetAdapters()
        {
            List<Adapter> adapters = new List<Adapter>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    adapters.Add(new Adapter(nic));
                }
            }
            return new AdapterCollection(adapters);
        }
    }

    public class AdapterCollection
    {
        private readonly List<Adapter> adapters;

        internal AdapterCollection(List<Adapter> adapters)
        {
            this.adapters = adapters;
        }

        public int Count
        {
            get { return adapters.Count; }
        }

        public Adapter this[int index]
        {
            get { return adapters[index]; }
        }
    }

    public class Adapter
    {
        private readonly NetworkInterface nic;

        internal Adapter(NetworkInterface nic)
        {
            this.nic = nic;
        }

        public byte[] MacAddress
        {
            get { return nic.GetPhysicalAddress().GetAddressBytes(); }
        }
    }
}
