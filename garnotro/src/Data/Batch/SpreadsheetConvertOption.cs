/*
 * Lists spreadsheet output formats: Xlsx, Xls or Csv.
 */
using Newtonsoft.Json;

namespace garnotro.Data.Batch
{
    public enum SpreadsheetConvertOption { Xlsx, Xls, Csv }
}
