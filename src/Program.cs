using App.Serialization;
using System;
using System.Windows.Forms;

namespace App
{
    static class Program
    {
        /// <summary>
        /// Starts the program; the switch /simulate makes every driver call return 0 without
        /// touching the device.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            using (Connect(args))
            {
                Application.EnableVisualStyles();
                Application.Run(new MainForm());
            }
        }

        /// <summary>
        /// Assigns what every device helper reads from Shared. The caller disposes the gateway
        /// when the program ends.
        /// </summary>
        internal static DeviceGateway Connect(string[] args)
        {
            Shared.IsSimulated = Array.IndexOf(args, "/simulate") >= 0;
            Shared.Bridge = new DeviceSettings();
            Shared.Reader = Shared.Bridge.Processor();
            DeviceGateway gateway = new DeviceGateway();
            Shared.Driver = gateway;
            return gateway;
        }
    }
}
