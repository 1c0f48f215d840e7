/*
 * Runs the CreateTCPIPPrinterPort program in the same process through its entry point, with the
 * stub repository pointed at a new temporary folder for each test and console output captured. The
 * tests then check the printed object path, the property file the stub writes, and the usage
 * message for a single argument.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace CreateTCPIPPrinterPort.Tests
{
    public class ProgramTests
    {
        private readonly string repository = Directory.CreateTempSubdirectory().FullName;

        private string Run(params string[] args)
        {
            // Put reads WMI_REPOSITORY on each call and the variable is process-wide, so it is set
            // again before every run to keep each test on its own folder.
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", repository);
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Assembly.Load("CreateTCPIPPrinterPort").EntryPoint.Invoke(null, new object[] { args });
            return output.ToString();
        }

        [Fact]
        public void CreatesThenUpdatesPort()
        {
            Run("P1", "127.0.0.1");
            // Both runs write the same file P1, and File.WriteAllLines replaces it, so the lines
            // checked next hold the second address.
            Assert.Equal(@"\\.\root\cimv2:Win32_TCPIPPrinterPort.Name=""P1""", Run("P1", "127.0.0.2"));
            Assert.Equal(new[] { "Name=P1", "HostAddress=127.0.0.2", "PortNumber=9100", "Protocol=1",
                "SNMPCommunity=public", "SNMPEnabled=True", "SNMPDevIndex=1", "Queue=BINARY_P1" },
                File.ReadAllLines(Path.Combine(repository, "root", "cimv2", "Win32_TCPIPPrinterPort", "P1")));
        }

        [Fact]
        public void OneArgumentPrintsUsage()
        {
            Assert.Equal("Usage : PortName Ipaddress" + Environment.NewLine, Run("P1"));
        }
    }
}
