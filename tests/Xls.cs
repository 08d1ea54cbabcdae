/*
 * Builds a minimal BIFF8 workbook in memory and saves it to a file. The globals section (BOF, code
 * page, one BOUNDSHEET, EOF) comes first, followed by a worksheet section with one LABEL record
 * per cell. The worksheet bytes are built first so the globals can point to them by absolute
 * offset.
 */
namespace ellanix.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Writes a one-sheet Excel 97 (BIFF8) workbook whose every cell is text, as a raw BIFF
    /// stream that ExcelDataReader opens like an .xls file.
    /// </summary>
    public static class Xls
    {
        public static void Write(string path, IList<string[]> rows)
        {
            // Worksheet substream, assembled separately and appended after the globals; input row
            // i becomes sheet row i.
            var sheet = new MemoryStream();
            Record(sheet, 0x0809, Bof(0x0010));
            foreach (var (row, cells) in Rows(rows))
            {
                for (int col = 0; col < cells.Length; col++)
                {
                    var label = new BinaryWriter(new MemoryStream());
                    label.Write((ushort)row);
                    label.Write((ushort)col);
                    label.Write((ushort)0);
                    label.Write((ushort)cells[col].Length);
                    // Flag 1 marks the text as uncompressed UTF-16, so the length above counts
                    // UTF-16 code units, each followed by two bytes.
                    label.Write((byte)1);
                    label.Write(Encoding.Unicode.GetBytes(cells[col]));
                    Record(sheet, 0x0204, ((MemoryStream)label.BaseStream).ToArray());
                }
            }
            Record(sheet, 0x000A, new byte[0]);

            var book = new MemoryStream();
            Record(book, 0x0809, Bof(0x0005));
            Record(book, 0x0042, new byte[] { 0xB0, 0x04 });
            byte[] name = Encoding.ASCII.GetBytes("Sheet1");
            // Absolute offset where the sheet's BOF will land: the current globals length, plus
            // the BOUNDSHEET header (4) and fixed fields (8), the name, and the empty 4-byte EOF
            // record. With a 20-byte BOF and a 6-byte code page record this is 26+4+8+6+4 = 48.
            int sheetStart = (int)book.Length + 4 + 8 + name.Length + 4;
            var boundSheet = new BinaryWriter(new MemoryStream());
            boundSheet.Write(sheetStart);
            boundSheet.Write((ushort)0);
            boundSheet.Write((byte)name.Length);
            boundSheet.Write((byte)0);
            boundSheet.Write(name);
            Record(book, 0x0085, ((MemoryStream)boundSheet.BaseStream).ToArray());
            Record(book, 0x000A, new byte[0]);
            sheet.WriteTo(book);
            File.WriteAllBytes(path, book.ToArray());
        }

        private static IEnumerable<(int, string[])> Rows(IList<string[]> rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                yield return (i, rows[i]);
            }
        }

        /// <summary>
        /// BOF body for BIFF8 (version 0x0600), 16 bytes long; type picks globals or worksheet.
        /// </summary>
        private static byte[] Bof(ushort type)
        {
            var bof = new BinaryWriter(new MemoryStream());
            bof.Write((ushort)0x0600);
            bof.Write(type);
            bof.Write((ushort)0x0DBB);
            bof.Write((ushort)0x07CC);
            bof.Write(0);
            bof.Write(6);
            return ((MemoryStream)bof.BaseStream).ToArray();
        }

        /// <summary>
        /// Each record is a little-endian 2-byte type and 2-byte body length, then the body.
        /// </summary>
        private static void Record(Stream stream, ushort type, byte[] data)
        {
            var writer = new BinaryWriter(stream);
            writer.Write(type);
            writer.Write((ushort)data.Length);
            writer.Write(data);
        }
    }
}
