// Stand-in for the outside PARAM.SFO converter that PS3Tools.ParamSFO starts, which is not to be
// had here. Called as: SfoConverter "<input>" --out="<output>". A binary PARAM.SFO (magic "\0PSF")
// is written out as the SFX text that ParamSFO parses; an SFX text is written out as a binary
// PARAM.SFO. Input it cannot read gives exit code 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace SfoConverter
{
    static class Program
    {
        private const ushort FMT_UTF8 = 0x0204;
        private const ushort FMT_INT32 = 0x0404;

        static int Main(string[] args)
        {
            try
            {
                string input = args[0];
                string output = args.First(a => a.StartsWith("--out=")).Substring("--out=".Length);
                byte[] data = File.ReadAllBytes(input);

                if (data.Length >= 4 && data[0] == 0 && data[1] == 'P' && data[2] == 'S' && data[3] == 'F')
                    Sfo2Sfx(data).Save(output);
                else
                    File.WriteAllBytes(output, Sfx2Sfo(XDocument.Load(input)));
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SfoConverter: " + ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Header (magic, version, key-table offset, data-table offset, entry count), one 16-byte
        /// index entry a key, the keys sorted and NUL-terminated, then each value padded to its
        /// max_len: utf8 NUL-terminated, int32 little-endian.
        /// </summary>
        private static byte[] Sfx2Sfo(XDocument sfx)
        {
            if (sfx.Root.Name != "paramsfo")
                throw new InvalidDataException("no paramsfo root");
            List<XElement> parameters = sfx.Root.Elements("param").OrderBy(p => (string)p.Attribute("key"), StringComparer.Ordinal).ToList();

            MemoryStream keyTable = new MemoryStream();
            MemoryStream dataTable = new MemoryStream();
            MemoryStream index = new MemoryStream();
            BinaryWriter indexWriter = new BinaryWriter(index);
            foreach (XElement param in parameters)
            {
                string fmt = (string)param.Attribute("fmt");
                int maxLen = int.Parse((string)param.Attribute("max_len"));
                byte[] value;
                if (fmt == "int32")
                    value = BitConverter.GetBytes(int.Parse(param.Value));
                else if (fmt == "utf8")
                    value = Encoding.UTF8.GetBytes(param.Value + "\0");
                else
                    throw new InvalidDataException("param " + (string)param.Attribute("key") + " has no fmt utf8 or int32");
                if (value.Length > maxLen)
                    throw new InvalidDataException("param " + (string)param.Attribute("key") + " is longer than max_len");

                indexWriter.Write((ushort)keyTable.Length);
                indexWriter.Write(fmt == "int32" ? FMT_INT32 : FMT_UTF8);
                indexWriter.Write(value.Length);
                indexWriter.Write(maxLen);
                indexWriter.Write((int)dataTable.Length);

                byte[] key = Encoding.UTF8.GetBytes((string)param.Attribute("key") + "\0");
                keyTable.Write(key, 0, key.Length);
                dataTable.Write(value, 0, value.Length);
                dataTable.Write(new byte[maxLen - value.Length], 0, maxLen - value.Length);
            }
            // The data table starts on a 4-byte boundary.
            while (keyTable.Length % 4 != 0)
                keyTable.WriteByte(0);

            MemoryStream sfo = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(sfo);
            int keyTableStart = 20 + 16 * parameters.Count;
            writer.Write(new byte[] { 0, (byte)'P', (byte)'S', (byte)'F', 1, 1, 0, 0 });
            writer.Write(keyTableStart);
            writer.Write(keyTableStart + (int)keyTable.Length);
            writer.Write(parameters.Count);
            writer.Write(index.ToArray());
            writer.Write(keyTable.ToArray());
            writer.Write(dataTable.ToArray());
            return sfo.ToArray();
        }

        private static XDocument Sfo2Sfx(byte[] sfo)
        {
            int keyTableStart = BitConverter.ToInt32(sfo, 8);
            int dataTableStart = BitConverter.ToInt32(sfo, 12);
            int count = BitConverter.ToInt32(sfo, 16);

            XElement root = new XElement("paramsfo", new XAttribute("add_hidden", "false"));
            for (int i = 0; i < count; i++)
            {
                int entry = 20 + 16 * i;
                int keyStart = keyTableStart + BitConverter.ToUInt16(sfo, entry);
                ushort fmt = BitConverter.ToUInt16(sfo, entry + 2);
                int length = BitConverter.ToInt32(sfo, entry + 4);
                int maxLen = BitConverter.ToInt32(sfo, entry + 8);
                int dataStart = dataTableStart + BitConverter.ToInt32(sfo, entry + 12);

                string key = Encoding.UTF8.GetString(sfo, keyStart, Array.IndexOf(sfo, (byte)0, keyStart) - keyStart);
                string value = fmt == FMT_INT32
                    ? BitConverter.ToInt32(sfo, dataStart).ToString()
                    : Encoding.UTF8.GetString(sfo, dataStart, length).TrimEnd('\0');
                root.Add(new XElement("param", new XAttribute("key", key), new XAttribute("fmt", fmt == FMT_INT32 ? "int32" : "utf8"), new XAttribute("max_len", maxLen.ToString()), value));
            }
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
        }
    }
}
