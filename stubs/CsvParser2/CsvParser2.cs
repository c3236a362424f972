// Stand-in for the CsvParser2 CSV parser: rows split at line ends, cells at commas; a quoted cell
// may hold commas, line ends and doubled quotes.
using System.Collections.Generic;
using System.Text;

public static class CsvParser2
{
    public static string[][] Parse(string input)
    {
        List<string[]> rows = new List<string[]>();
        List<string> row = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < input.Length; i++)
        {
            char c = input[i];
            if (quoted)
            {
                if (c != '"') { cell.Append(c); }
                else if (i + 1 < input.Length && input[i + 1] == '"') { cell.Append('"'); i++; }
                else { quoted = false; }
            }
            else if (c == '"') { quoted = true; }
            else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); }
            else if (c == '\r' || c == '\n')
            {
                if (c == '\r' && i + 1 < input.Length && input[i + 1] == '\n') { i++; }
                row.Add(cell.ToString()); cell.Clear();
                rows.Add(row.ToArray()); row.Clear();
            }
            else { cell.Append(c); }
        }
        // Text after the last line end makes a last row; a final line end adds none.
        if (cell.Length > 0 || row.Count > 0) { row.Add(cell.ToString()); rows.Add(row.ToArray()); }
        return rows.ToArray();
    }
}
