using Borland.Delphi;
namespace NetRaporOnsorgu
{
	public delegate BeforeReportType BeforeReportType();
}
