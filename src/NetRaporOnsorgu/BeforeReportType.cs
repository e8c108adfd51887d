/*
 * Declares BeforeReportType, a delegate type for methods that take no arguments and return
 * nothing.
 */
using Borland.Delphi;
namespace NetRaporOnsorgu
{
	public delegate void BeforeReportType();
}
