/*
 * Declares plain option sets; every member takes its default zero-based ordinal value, since none
 * is assigned explicitly.
 */
namespace CalnoTro
{
	public enum Coord { Tablet, Lcd }
	public enum ImageFileFormatEnum { Bmp, UBmp, MBmp, Jpg20, Jpg, UTif, Tif, Wmf, Emf, Tif1, TifInv1, Tif4 }
	public enum LcdCaptureMode { Off, Autoerase, Ink, InkInverted }
	public enum MemDest { Foreground, Background }
	public enum WriteMode { Clear, Complement, Opaque, Transparent }
}
