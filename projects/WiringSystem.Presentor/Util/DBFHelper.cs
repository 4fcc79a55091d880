// Written from its callers because no file of the tree held it: ConvertHelper (053
// Helper/ConvertHelper.DrawingImport.cs and ConvertHelper.CircuitJointAndMaterialInsertion.cs) reads the wire list, option, pattern and housing tables of a
// legacy harness data folder from dBASE files: new DBFHelper(path), ReadToDataTable(), Dispose(). It
// reads the dBASE III/IV layout: a 32-byte header (record count, header and record length), 32-byte
// field descriptors up to the 0x0D terminator, then fixed-width records whose first byte marks a
// deleted record ('*'), which is skipped. Every field becomes a string column named as the file
// names it (the callers read each value through ToString()); text is right-trimmed, numbers and
// dates trimmed, logicals read as "T"/"F", an empty value stays "". Korean text is decoded as code
// page 949 when the file's language driver says so (0x79, 0x7C), otherwise with the system's
// default code page.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace WiringSystem.Presentor.Util
{
    public class DBFHelper : IDisposable
    {
        private readonly FileStream m_stream;

        public DBFHelper(string fileName)
        {
            m_stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        private class Field
        {
            public string Name;
            public char Type;
            public int Length;
        }

        public DataTable ReadToDataTable()
        {
            var reader = new BinaryReader(m_stream);
            m_stream.Position = 0;
            byte[] header = reader.ReadBytes(32);
            if (header.Length < 32) throw new InvalidDataException("Not a dBASE file: the header is too short.");
            int recordCount = BitConverter.ToInt32(header, 4);
            int headerLength = BitConverter.ToInt16(header, 8);
            int recordLength = BitConverter.ToInt16(header, 10);
            Encoding encoding = (header[29] == 0x79 || header[29] == 0x7C) ? GetEncoding(949) : Encoding.Default;

            var fields = new List<Field>();
            while (m_stream.Position < headerLength)
            {
                byte[] descriptor = reader.ReadBytes(32);
                if (descriptor.Length == 0 || descriptor[0] == 0x0D) break;
                if (descriptor.Length < 32) throw new InvalidDataException("Not a dBASE file: a field descriptor is cut off.");
                int nameEnd = Array.IndexOf(descriptor, (byte)0, 0, 11);
                fields.Add(new Field
                {
                    Name = Encoding.ASCII.GetString(descriptor, 0, nameEnd < 0 ? 11 : nameEnd).Trim(),
                    Type = (char)descriptor[11],
                    Length = descriptor[16]
                });
            }

            var table = new DataTable(Path.GetFileNameWithoutExtension(m_stream.Name));
            foreach (var field in fields)
                table.Columns.Add(table.Columns.Contains(field.Name) ? field.Name + "_" + table.Columns.Count : field.Name, typeof(string));

            m_stream.Position = headerLength;
            for (int r = 0; r < recordCount; r++)
            {
                byte[] record = reader.ReadBytes(recordLength);
                if (record.Length < recordLength) break;
                if (record[0] == (byte)'*') continue;
                DataRow row = table.NewRow();
                int offset = 1;
                for (int f = 0; f < fields.Count; f++)
                {
                    Field field = fields[f];
                    string text = encoding.GetString(record, offset, Math.Min(field.Length, record.Length - offset));
                    offset += field.Length;
                    switch (field.Type)
                    {
                        case 'C':
                            row[f] = text.TrimEnd(' ', '\0');
                            break;
                        case 'L':
                            string flag = text.Trim().ToUpperInvariant();
                            row[f] = flag == "T" || flag == "Y" ? "T" : flag == "F" || flag == "N" ? "F" : "";
                            break;
                        default:
                            row[f] = text.Trim(' ', '\0');
                            break;
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }

        private static Encoding GetEncoding(int codePage)
        {
            try { return Encoding.GetEncoding(codePage); }
            catch (Exception) { return Encoding.Default; }
        }

        public void Dispose()
        {
            m_stream.Dispose();
        }
    }
}
