/*
 * The severity a DeviceException carries. FATAL is what every constructor without an explicit
 * class gives; a temporary communications error is one the device may recover from, and an
 * invalid request is one the caller or the device's settings made.
 */
namespace Epic.ESignature.Interfaces
{
    public enum ExceptionClass
    {
        FATAL,
        TemporaryCommunicationsError,
        InvalidRequestError
    }
}
