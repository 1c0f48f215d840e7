/*
 * Registers a Windows TCP/IP printer port through WMI from two command-line arguments: Main checks
 * the argument count and passes the port name and address to InstallPrinterPort, which fills a
 * Win32_TCPIPPrinterPort instance and saves it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;

namespace CreateTCPIPPrinterPort
{
    class Program
    {
        static void Main(string[] args)
        {
            // Any other count, including none, prints usage and ends without touching WMI.
            if (args.Length == 2)
            {
                InstallPrinterPort(args[0], args[1]);
            }
            else
            {
                Trace.WriteLine("Usage : PortName Ipaddress");
                Console.WriteLine("Usage : PortName Ipaddress");
            }
        }
        private static void InstallPrinterPort(string portName, string ipAddress)
        {
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_TCPIPPrinterPort");
                ManagementObject managementObject = managementClass.CreateInstance();

                managementObject["Name"] = portName;
                managementObject["HostAddress"] = ipAddress;
                managementObject["PortNumber"] = 9100;
                // Protocol 1 selects raw printing, which pairs with port 9100 above.
                managementObject["Protocol"] = 1;
                managementObject["SNMPCommunity"] = "public";
                managementObject["SNMPEnabled"] = true;
                managementObject["SNMPDevIndex"] = 1;
                managementObject["Queue"] = "BINARY_P1";
                PutOptions putOptions = new PutOptions();
                // UpdateOrCreate makes a rerun with an existing port name overwrite that port
                // rather than fail.
                putOptions.Type = PutType.UpdateOrCreate;
                Console.Write(managementObject.Put(putOptions));
                Trace.WriteLine(managementObject.Put(putOptions));
            }
            catch (Exception ex)
            {
                // Errors are only reported as messages, so the process still exits normally.
                Trace.WriteLine(ex.Message);
                Console.Write(ex.Message);
            }
        }
    }
}
