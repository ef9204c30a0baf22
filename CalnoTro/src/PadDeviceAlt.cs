/*
 * Marks this pad device variant as alternate through the IsAlternate override.
 */
using PelviZa;
using Epic.ESignature;

namespace CalnoTro
{
    public class PadDeviceAlt : PadDevice
    {
        public override bool IsAlternate => true;
    }
}
