// Stand-in for an enum of the Office ActiveX host's type library: only the value its callers use.
namespace EDOfficeLib
{
	public enum WdPrintOutRange
	{
		wdPrintAllDocument
	}
}
