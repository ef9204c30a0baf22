/*
 * Declares two option sets; TabletTypeEnum pins explicit values, with -1 for Undefined.
 */
namespace CalnoTro
{
	public enum TabletTypeEnum { Undefined = -1, Serial = 0, PcTablet = 4, Hsb = 6 };

	public enum AcceptEnableLogic { CURRENT, ALL }
}
