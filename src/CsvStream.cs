using System;
using System.Collections;
using System.IO;
using System.Text;

namespace ProjectMaster
{
    /// <summary>
    /// Reads CSV rows: fields split by commas, a quoted field may hold commas, doubled quotes and
    /// line breaks.
    /// </summary>
    public class CsvStream
    {
        private TextReader sr;

        public void setstream(TextReader reader)
        {
            sr = reader;
        }

        /// <summary>
        /// The next row's fields, or null at the end.
        /// </summary>
        public string[] GetNextRow()
        {
            if (sr == null || sr.Peek() < 0) return null;
            ArrayList row = new ArrayList();
            StringBuilder f = new StringBuilder();
            bool quoted = false;
            int c;
            while ((c = sr.Read()) >= 0)
            {
                char ch = (char)c;
                if (quoted)
                {
                    if (ch != '"') f.Append(ch);
                    else if (sr.Peek() == '"') f.Append((char)sr.Read());
                    else quoted = false;
                }
                else if (ch == '"') quoted = true;
                else if (ch == ',')
                {
                    row.Add(f.ToString());
                    f.Length = 0;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && sr.Peek() == '\n') sr.Read();
                    break;
                }
                else f.Append(ch);
            }
            row.Add(f.ToString());
            return (string[])row.ToArray(typeof(string));
        }
    }
}
