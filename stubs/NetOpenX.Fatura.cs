// Stand-in for the ERP's .NET API (NetOpenX): invoices and orders, kept in the ERP's tables.
using System;

namespace NetOpenX
{
  public enum TFaturaTip { ftSSip, ftASip, ftStok }

  public class IFatUst
  {
    public DateTime Tarih { get; set; }
    public DateTime FIYATTARIHI { get; set; }
  }

  public class FatUst : IFatUst
  {
  }

  public class IFatura
  {
    internal readonly Sirket Sirket;
    internal readonly TFaturaTip Tip;
    private readonly FatUst ust = new FatUst();

    internal IFatura(Sirket srkt, TFaturaTip tip)
    {
      Sirket = srkt;
      Tip = tip;
    }

    public FatUst Ust() => ust;
    public bool SeriliHesapla { get; set; }
  }

  public class Fatura : IFatura
  {
    internal Fatura(Sirket srkt, TFaturaTip tip) : base(srkt, tip) { }
  }
}
