using System;
using System.Linq;
using System.Net.NetworkInformation;

public class HardwareInfo
{
    /// <summary>This machine's code: the address of its first network adapter that has one.</summary>
    public string Getjqm()
    {
        PhysicalAddress address = NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(n => n.GetPhysicalAddress())
            .Where(a => a.GetAddressBytes().Length > 0)
            .OrderBy(a => a.ToString())
            .FirstOrDefault();
        return address == null ? Environment.MachineName : address.ToString();
    }
}
