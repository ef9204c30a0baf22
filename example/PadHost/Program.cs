// The host's part, and no more: loads the device, connects it, activates one signature field made
// from the arguments, prints what the device hands back, and writes the last signature's image.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CalnoTro;
using Epic.ESignature.Interfaces;

namespace PadHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // --alt counts only as the first argument; anywhere else it is taken as a field value.
            bool alternate = args.FirstOrDefault() == "--alt";
            string[] field = args.Skip(alternate ? 1 : 0).ToArray();
            // Exactly six values follow; any other count prints the usage and exits with 2.
            if (field.Length != 6)
            {
                Console.Error.WriteLine("usage: PadHost.exe [--alt] TEXT WIDTH HEIGHT NEXT PREVIOUS IMAGE.bmp");
                return 2;
            }
            PadDevice device = alternate ? new PadDeviceAlt() : new PadDevice();
            var done = new ManualResetEvent(false);
            // Start value for a run with no signature, replaced by each NewSignatureData and by
            // each action that carries data.
            SignatureData last = new SignatureData(null);
            device.NewDeviceStatus += (sender, status) =>
            {
                Console.WriteLine("Status: {0}{1}", status.ConnectionState, status.DeviceException == null ? "" :
                    " " + status.DeviceException.ExceptionClass + ": " + status.DeviceException.Message);
                // NotConnected ends the wait too, so a failed connect or a lost pad does not leave
                // the host blocked.
                if (status.ConnectionState == ConnectionState.NotConnected)
                {
                    done.Set();
                }
            };
            device.NewSignatureData += (sender, data) =>
            {
                last = data;
                Console.WriteLine("Signature: image {0} chars, authentication data {1} chars", data.ImageEncoding.Length, data.AuthenticationData.Length);
            };
            device.NewUserAction += (sender, action) =>
            {
                Console.WriteLine("Action: {0}", action.Action);
                // Actions without data, such as Activated, keep the previous signature.
                last = action.Data ?? last;
                if (action.Action == UserAction.Accept || action.Action == UserAction.UserCanceled)
                {
                    done.Set();
                }
            };
            device.Connect();
            // Connect returns after the first attempt, so only a pad that answered gets a field.
            if (device.ConnectionState == ConnectionState.Connected)
            {
                // Passes NEXT, PREVIOUS, HEIGHT, WIDTH and TEXT in that order, parsing the flags
                // and sizes; a bad value throws here.
                device.Activate(new SignatureFieldInfo(bool.Parse(field[3]), bool.Parse(field[4]), int.Parse(field[2]), int.Parse(field[1]), field[0]));
                done.WaitOne();
                if (last.ImageEncoding.Length > 0)
                {
                    File.WriteAllBytes(field[5], Convert.FromBase64String(last.ImageEncoding));
                    Console.WriteLine("Image written to {0}", field[5]);
                }
                Console.WriteLine("Authentication data: {0} chars", last.AuthenticationData.Length);
                device.Deactivate();
            }
            // Runs even after a failed connect, so the form thread is closed and joined.
            device.Disconnect();
            return 0;
        }
    }
}
