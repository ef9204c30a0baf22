/*
 * The connection state a device reports in its DeviceStatus. NotConnected comes first, so a
 * default status is a device that is not connected.
 */
namespace Epic.ESignature.Interfaces
{
    public enum ConnectionState
    {
        NotConnected,
        Connecting,
        Connected,
        Disconnecting
    }
}
