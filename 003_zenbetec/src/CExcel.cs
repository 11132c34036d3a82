/*
 * Builds OLE DB connection strings that open Excel workbooks as data sources: the Jet 4.0 provider
 * for .xls files and the ACE 12.0 provider for .xlsx files.
 */
using System.Text;
using System.Data.OleDb;

namespace zenbetec {
  // excel数据交换
  public static class CExcel {
    #region 连接字符串
    // Office 2003 编辑的Xls不会锁定自身，可以同时被Excel及其它程序使用
    public static string GetCnnStr2003(string xlsFileName, bool hdr = false) { // HDR指定第一行是否作为标题,在查询时用不到
      var sb = new StringBuilder(200);
      // The file name is inserted exactly as given, and hdr becomes HDR=Yes or No. The text also
      // holds a line break after Data Source and sets IMEX=2.
      sb.AppendFormat("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};\r\n" +
        "Extended Properties='Excel 8.0;HDR={1};IMEX=2;';",
        xlsFileName, hdr ? "Yes" : "No");
      return sb.ToString();
    }

    // Office 2007 编辑的Xlsx会锁定自身，另一个程序只能以位图方式读取此文件而其它一切被禁止
    public static string GetCnnStr2007(string xlsxFileName, bool hdr = false) {
      var sb = new StringBuilder(200);
      sb.AppendFormat("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};\r\n" +
        "Extended Properties='Excel 12.0;HDR={1};IMEX=2;';",
        xlsxFileName, hdr ? "Yes" : "No");
      return sb.ToString();
    }
    #endregion
  }
}
