// Stand-in for the Delphi for .NET runtime (Borland.Delphi, Borland.Vcl): only the members this
// project calls, with the behaviour its callers expect.
using System;
using System.Reflection;
using Borland.Vcl;

namespace Borland.Delphi
{
  /// <summary>Names the Delphi unit a class or struct was compiled from.</summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
  public sealed class TUnitNameAttribute : Attribute
  {
    public TUnitNameAttribute(string unitName) { UnitName = unitName; }
    public string UnitName { get; }
  }

  /// <summary>Delphi's date and time; it converts to and from DateTime.</summary>
  public struct TDateTime
  {
    private DateTime value;
    public static implicit operator DateTime(TDateTime t) => t.value;
    public static implicit operator TDateTime(DateTime d) => new TDateTime { value = d };
  }

  /// <summary>A Win32 BOOL: four bytes, any non-zero value is true.</summary>
  public struct LongBool
  {
    private int value;
    public static implicit operator bool(LongBool b) => b.value != 0;
    public static implicit operator LongBool(bool b) => new LongBool { value = b ? -1 : 0 };
  }

  /// <summary>TObject's members on any .NET object.</summary>
  public static class TObjectHelper
  {
    public static void Free(object obj)
    {
      (obj as IDisposable)?.Dispose();
    }

    /// <summary>The value of the named field of obj, or null when it has none.</summary>
    public static object FieldAddress(object obj, string name)
    {
      FieldInfo f = obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public |
        BindingFlags.NonPublic | BindingFlags.IgnoreCase);
      return f == null ? null : f.GetValue(obj);
    }

    /// <summary>No message handlers are declared in this project: every message is left as it is.</summary>
    public static void Dispatch(object obj, ref object message)
    {
    }
  }
}

namespace Borland.Delphi.Units
{
  /// <summary>The System unit: string routines with Delphi's 1-based positions, null as "".</summary>
  public sealed class System
  {
    /// <summary>The 1-based position of Sub in S, 0 when it is not there.</summary>
    public static int Pos(string Sub, string S) => (S ?? "").IndexOf(Sub ?? "", StringComparison.Ordinal) + 1;

    /// <summary>Count characters of S from the 1-based Index, as far as S goes.</summary>
    public static string Copy(string S, int Index, int Count)
    {
      S = S ?? "";
      int Bas = Math.Max(Index, 1) - 1;
      if (Bas >= S.Length || Count <= 0) return "";
      return S.Substring(Bas, Math.Min(Count, S.Length - Bas));
    }

    /// <summary>Ordinal comparison of two strings: 0 when equal.</summary>
    public static int StrCompare(string S1, string S2) => string.CompareOrdinal(S1 ?? "", S2 ?? "");

    public static int AnsiCompareStr(string S1, string S2) => string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCulture);

    public static bool AnsiStringsEqual(string S1, string S2) => AnsiCompareStr(S1, S2) == 0;

    /// <summary>The exception being handled, as Delphi's ExceptObject.</summary>
    public static object ExceptObject;
  }
}

namespace Borland.Vcl
{
  public enum TReplaceFlags { rfReplaceAll }

  /// <summary>The types of a field, with Delphi's ordinals.</summary>
  public enum TFieldType
  {
    ftString = 1, ftSmallint = 2, ftInteger = 3, ftWord = 4, ftBoolean = 5, ftFloat = 6, ftCurrency = 7, ftBCD = 8, ftDate = 9,
    ftTime = 10, ftDateTime = 11,
    ftWideString = 24, ftLargeint = 25
  }

  /// <summary>A list of strings; Text is the list as lines.</summary>
  public class TStrings : global::System.Collections.Generic.List<string>, IDisposable
  {
    public string Text
    {
      get { return string.Join("\r\n", this); }
      set
      {
        Clear();
        if (!string.IsNullOrEmpty(value))
          AddRange(value.Replace("\r\n", "\n").TrimEnd('\n').Split('\n'));
      }
    }

    public string get_Strings(int Index) => this[Index];

    public void Dispose() { }
  }

  public class TStringList : TStrings { }
}

namespace Borland.Vcl.Units
{
  public sealed class SysUtils
  {
    public static int StrToInt(string S) => int.Parse(S.Trim());
    public static string IntToStr(int I) => I.ToString();
    public static double StrToFloat(string S) => double.Parse(S.Trim());
    public static string Trim(string S) => (S ?? "").Trim();
    public static string UpperCase(string S) => (S ?? "").ToUpperInvariant();

    public static DateTime Date() => DateTime.Today;

    public static void DecodeDate(Borland.Delphi.TDateTime Tarih, ref ushort Yil, ref ushort Ay, ref ushort Gun)
    {
      DateTime t = Tarih;
      Yil = (ushort) t.Year;
      Ay = (ushort) t.Month;
      Gun = (ushort) t.Day;
    }

    /// <summary>Disposes the object, if it can be, and sets the reference to null.</summary>
    public static void FreeAndNil(ref object Obj)
    {
      (Obj as IDisposable)?.Dispose();
      Obj = null;
    }

    public static string StringReplace(string S, string Eski, string Yeni, TReplaceFlags Flags) => (S ?? "").Replace(Eski, Yeni);
  }

  public sealed class StrUtils
  {
    public static string DupeString(string S, int Count) => Count <= 0 ? "" : new global::System.Text.StringBuilder().Insert(0, S, Count).ToString();
  }

  /// <summary>The Types unit; it has no state of its own to initialize.</summary>
  public sealed class Types
  {
  }

  /// <summary>The Classes unit; it has no state of its own to initialize.</summary>
  public sealed class Classes
  {
  }
}
