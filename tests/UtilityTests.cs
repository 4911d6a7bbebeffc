/*
 * Unit tests for the parameter table, value text, CRC and byte-order helpers, bit-field and
 * multi-register reads and writes, XML and zip storage, translation and device series checks. Most
 * tests start from ReadTable, which swaps the static Comm.GetAllXmlParameter for a lambda
 * returning an in-memory table and lets AllParameter convert it, so each test sees the same eleven
 * items. Because that delegate is shared by every test in the run, the class captures it at
 * construction and Dispose puts it back. Tests that change Lang.Nation restore it in finally for
 * the same reason.
 */
using System.Collections.Generic;
using System.IO;
using Utility;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    public class UtilityTests : System.IDisposable
    {
        // ReadTable replaces the program's lib loader; later tests of the same run need it back.
        private readonly Func<string, AllXmlParameter> _libLoader = Comm.GetAllXmlParameter;

        /// <summary>
        /// xUnit builds a new instance per test and calls Dispose after it, so the loader is
        /// restored after every test, whether it passed or failed.
        /// </summary>
        public void Dispose()
        {
            Comm.GetAllXmlParameter = _libLoader;
        }

        /// <summary>
        /// Builds a writable raw XML item whose name equals its serial. Default, min and max stay
        /// strings and are only parsed when the item is converted; with hex set they are parsed as
        /// base 16.
        /// </summary>
        private static XMLParaItem Para(string serial, string def = "0", string min = "0", string max = "100", bool hex = false, string fitMode = null)
        {
            return new XMLParaItem { SerialNumber = serial, Name = serial, DefaultValue = def, Min = min, Max = max, IsHex = hex, IsWR = true, FitMode = fitMode };
        }

        /// <summary>
        /// A table read the way a project reads AllPara.xml: Comm.GetAllXmlParameter gives the
        /// XML object and AllParameter converts every item.
        /// </summary>
        private static AllParameter ReadTable()
        {
            // Passed through unchanged: TableFindsParametersByNameGroupAndMode expects
            // table.FileVersion to read back as 3770.
            var xml = new AllXmlParameter { FileVersion = "3770" };
            xml.AlarmParas.Add("U1-00");
            xml.Params.AddRange(new[]
            {
                Para("P0-03", "2", fitMode: "1|2"), Para("P2-10"), Para("P2-100"), Para("P0-03.1.2"),
                Para("P7-11.0～1", "9", max: "FF", hex: true), Para("P7-11.2"), Para("P0-92～P0-93", fitMode: "2"),
                Para("U0-57～U0-60"), Para("U1-00"), Para("P5-01"), Para("P0-94~P0-95"),
            });
            // The stub answers only the exact path given to ReadAllParaXml below and returns null
            // for any other name, so the two strings must stay identical.
            Comm.GetAllXmlParameter = name => name == "MODEL/3770/AllPara.xml" ? xml : null;
            var table = new AllParameter();
            table.ReadAllParaXml("MODEL/3770/AllPara.xml");
            return table;
        }

        /// <summary>
        /// P-group addresses put the group in the high byte and the number in the low byte: P2-10
        /// is 0x0200 + 10 = 0x020A and P2-100 is 0x0200 + 100 = 0x0264. U0-57 is 0x1000 + 0x39.
        /// Bit-field suffixes count 4-bit digits: .2 is bits 8–11, .0～1 is bits 0–7 and .1.2 is
        /// bits 4–11. A two-register range is 32 bits and the four-register U0-57～U0-60 is 64.
        /// </summary>
        [Theory]
        [InlineData("P2-10", 0x020A, 0, 0)]
        [InlineData("P2-100", 0x0264, 0, 0)]
        [InlineData("P0-03.1.2", 0x0003, 4, 8)]
        [InlineData("P7-11.2", 0x070B, 8, 4)]
        [InlineData("P7-11.0～1", 0x070B, 0, 8)]
        [InlineData("P0-92～P0-93", 0x005C, 0, 32)]
        [InlineData("P0-94～P0-95", 0x005E, 0, 32)]
        [InlineData("U0-57～U0-60", 0x1039, 0, 64)]
        [InlineData("U1-00", 0x1100, 0, 12)]
        public void ParameterNameGivesModbusAddressAndBitField(string serial, int address, int startBit, int bitLength)
        {
            var item = ReadTable().FindParam(serial);

            Assert.Equal(address, item.ModbusAddress);
            Assert.Equal(startBit, item.StartBit);
            Assert.Equal(bitLength, item.BitLength);
        }

        [Fact]
        public void TableFindsParametersByNameGroupAndMode()
        {
            var table = ReadTable();

            Assert.Equal("3770", table.FileVersion);
            // With a base serial, SerNumber returns every bit field of that register in table
            // order.
            Assert.Equal(new[] { "P7-11.0～1", "P7-11.2" }, table.SerNumber("P7-11"));
            // With a number, it returns the items whose FitMode lists that mode: both "1|2" and
            // "2" match 2, and items without a FitMode are left out.
            Assert.Equal(new[] { "P0-03", "P0-92～P0-93" }, table.SerNumber(2));
            Assert.Equal("P7-11.0～1", table.FindFirstSerial("P7-11"));
            // True for a bit-field serial and false for the plain P0-03, even though both are in
            // the table.
            Assert.True(table.ContainsParamName("P7-11.2"));
            Assert.False(table.ContainsParamName("P0-03"));
            // Filters by group letter and keeps table order.
            Assert.Equal(new[] { "U0-57～U0-60", "U1-00" }, table.GetServoParaVal(0, 1, "U").ConvertAll(v => v.SerialNumber));
            // The hex default "9" becomes the value 9.
            Assert.Equal(9, table.GetServoParaVal(0, 1, "P").Find(v => v.SerialNumber == "P7-11.0～1").Value);
            // Of the eleven items, only P5-01 is in the terminal list.
            Assert.Equal("P5-01", Assert.Single(table.GetTerminalSetParamList()).SerialNumber);
            // An unknown serial throws a plain Exception rather than returning null, and the
            // message names the serial.
            var missing = Assert.Throws<System.Exception>(() => table.FindParam("P9-99"));
            Assert.Contains("P9-99", missing.Message);
        }

        /// <summary>
        /// Whole-register hex is padded to four lowercase digits (255 gives 00ff), while a
        /// bit-field serial such as P0-10.1 is not padded (10 gives a). Unsigned decimal shows -1
        /// as its 32-bit pattern 4294967295; signed decimal keeps -1.
        /// </summary>
        [Theory]
        [InlineData(true, false, "P0-10", 255, "00ff")]
        [InlineData(true, false, "P0-10.1", 10, "a")]
        [InlineData(false, true, "P0-10", -1, "4294967295")]
        [InlineData(false, false, "P0-10", -1, "-1")]
        public void ValueTextFollowsHexAndUnsignedRules(bool isHex, bool isUnsigned, string serial, int value, string text)
        {
            var item = new RealParaItem { SerialNumber = serial, IsHex = isHex, IsUnsigned = isUnsigned };

            Assert.Equal(text, item.GetValue(value));
            // Only signed texts are parsed back and compared with the original int.
            if (!isUnsigned)
            {
                Assert.Equal(value, item.GetValue(text));
            }
        }

        [Fact]
        public void HexRangeIsReadAsTwosComplement()
        {
            // Hex limits are read as 32-bit patterns: FFFF fits as 65535, while FFFFFFFF wraps to
            // -1 instead of failing.
            var item = Para("P0-10", "FFFF", "0", "FFFFFFFF", hex: true).ConvertParam((s, m) => m, new List<string>());

            Assert.Equal(0xFFFF, item.DefaultValue);
            Assert.Equal(-1, item.Max);
        }

        /// <summary>
        /// Expected CRCs are written low byte first, matching the order of CalcCrc's out
        /// parameters. The vectors cover read and write frames, 3C 3C 3C-headed frames and a
        /// three-byte frame.
        /// </summary>
        [Theory]
        [InlineData("01 03 00 00 00 0A", "C5 CD")]
        [InlineData("11 03 00 6B 00 03", "76 87")]
        [InlineData("01 03 12 00 00 0F", "00 B6")]
        [InlineData("01 03 1F 00 00 0B", "03 D9")]
        [InlineData("01 03 F6 00 00 08", "77 84")]
        [InlineData("01 10 21 05 00 01 02 00 01", "56 C7")]
        [InlineData("01 10 21 06 00 01 02 00 01", "56 F4")]
        [InlineData("3C 3C 3C 40 9A 9B 00 00 00 00 00", "25 67")]
        [InlineData("01 03 00", "20 F0")]
        public void CrcMatchesProtocolVectors(string frame, string crc)
        {
            // Each space-separated pair is parsed as a hex byte. CalcCrc is given the full array
            // length, so the input must hold no CRC bytes.
            var bytes = System.Array.ConvertAll(frame.Split(' '), b => System.Convert.ToByte(b, 16));

            DataAlgorithm.CalcCrc(bytes, bytes.Length, out byte lo, out byte hi);

            Assert.Equal(crc, string.Format("{0:X2} {1:X2}", lo, hi));
        }

        [Fact]
        public void FieldsAndReplyWordsAreBigEndian_AndAShortPdoReplyIsNoSuccess()
        {
            // The helpers write the most significant byte first: 0x1234 becomes 12 34 and -2
            // becomes FF FE, and the short round trip keeps the sign.
            Assert.Equal(new byte[] { 0x12, 0x34 }, DataAlgorithm.UshortToByteArray(0x1234));
            Assert.Equal(new byte[] { 0x00, 0x9A, 0x9B, 0x00 }, DataAlgorithm.UintToByteArray(0x009A9B00));
            var bytes = DataAlgorithm.ShortArrayToByteArray(new short[] { 0x0209, -2 });
            Assert.Equal(new byte[] { 0x02, 0x09, 0xFF, 0xFE }, bytes);
            Assert.Equal(new short[] { 0x0209, -2 }, DataAlgorithm.ByteArrayToShortArray(bytes));

            // A read reply for station 1, function 3, byte count 2 and word 0x1234, followed by
            // two zero bytes that the next line fills with the CRC of the first five.
            var reply = new byte[] { 0x01, 0x03, 0x02, 0x12, 0x34, 0, 0 };
            DataAlgorithm.CalcCrc(reply, 5, out reply[5], out reply[6]);
            var words = new short[1];
            // Returns Success and copies the data word into the one-element array, high byte
            // first.
            Assert.Equal(Servo.Communication.SerialComm.ErrorCode.Success, Servo.Communication.Modbus.WordsReader.Response_Buffer(reply, words));
            Assert.Equal(0x1234, words[0]);

            // A PDO reply whose CRC checks but that ends before the value bytes.
            var pdo = new byte[] { 0x3C, 0x3C, 0x3C, 0, 0 };
            DataAlgorithm.CalcCrc(pdo, 3, out pdo[3], out pdo[4]);
            // The CRC covers only the three header bytes, so a matching CRC alone must not count
            // as success when the value bytes are missing.
            Assert.NotEqual(Servo.Communication.SerialComm.ErrorCode.Success, Servo.Communication.PdoComm.PdoReader.Response_Buffer(pdo, 2, out uint value));
        }

        [Fact]
        public void BitFieldsReadAndWriteOnlyTheirBits()
        {
            var table = ReadTable();
            var baud = table.FindParam("P7-11.0～1");
            var stop = table.FindParam("P7-11.2");
            // 0x3209 holds 9 in bits 0–7, 2 in bits 8–11 and a set bit 13 (0x2000), which the
            // three reads expect.
            short word = 0x3209;

            Assert.Equal(9, ReadwriteOperation.ReadBits(baud, word));
            Assert.Equal(2, ReadwriteOperation.ReadBits(stop, word));
            Assert.True(ReadwriteOperation.BitsRead(word, 13, 1));
            // WriteBit reads the current word through the delegate and replaces only bits 0–7:
            // 0x3209 with 0x0C gives 0x320C.
            Assert.Equal(0x320C, (ushort)ReadwriteOperation.WriteBit(baud, 0x0C, (a, n) => new[] { word })[0]);

            // Two fields of one word: the second builds on the first, the drive is read once.
            int reads = 0;
            var values = new List<ServoParaVal> { new ServoParaVal("P7-11.0～1", 0x0C), new ServoParaVal("P7-11.2", 0) };
            // TarValue reads the shared register once and applies the fields in list order. 0x3209
            // becomes 0x320C after the first field; setting bits 8–11 to 0 then gives 0x300C,
            // which lands in the last field's value.
            ReadwriteOperation.TarValue(new List<RealParaItem> { baud, stop }, ref values, (a, n) => { reads++; return new[] { word }; });
            Assert.Equal(1, reads);
            Assert.Equal(0x300C, values[1].Value & 0xFFFF);
        }

        [Fact]
        public void WideValuesSplitAcrossRegisters()
        {
            var table = ReadTable();
            var ratio = table.FindParam("P0-92～P0-93");
            var counter = table.FindParam("U0-57～U0-60");

            // This range is split in decimal, low register first: 12345 = 1 × 10000 + 2345. A
            // full-width write needs no reader, so null is passed.
            Assert.Equal(new short[] { 2345, 1 }, ReadwriteOperation.WriteBit(ratio, 12345, null));
            Assert.Equal(12345, ReadwriteOperation.ReadPulseParas(ratio.SerialNumber, 1, 2345));
            // This range is joined in binary instead: high word 1 and low word 0x2345 give
            // 0x00012345.
            Assert.Equal(0x00012345, ReadwriteOperation.ReadPulseParas("U0-10～U0-11", 1, 0x2345));
            // Counts runs of consecutive addresses: 5, 6, 7 make 3; 20, 21 make 2; the repeated 21
            // starts a new run of 1.
            Assert.Equal(new List<int> { 3, 2, 1 }, ReadwriteOperation.Gouping(new List<int> { 5, 6, 7, 20, 21, 21 }));

            var items = new List<RealParaItem> { ratio, counter, table.FindParam("P0-03") };
            // Words are consumed in item order, two, four and one at a time. 2345 and 1 give
            // 12345; 0x5678, 0x1234, 0, 0 give 0x12345678, low word first; -1 stays signed.
            var words = new List<short> { 2345, 1, 0x5678, 0x1234, 0, 0, -1 };
            var values = ReadwriteOperation.DataProcessing(items, words, items.ConvertAll(i => new ServoParaVal(i.SerialNumber, 0)));
            Assert.Equal(new[] { 12345, 0x12345678, -1 }, values.ConvertAll(v => v.Value));
        }

        [Fact]
        public void GroupArraysGiveValuesByAddress()
        {
            var table = ReadTable();
            // Each array holds one group's registers from index 0. P0-03 reads index 3 of the P100
            // array and P7-11 reads index 11 of the P800 array, which is filled next.
            var groups = new Dictionary<DeviceInfo.PGroupParameter, short[]>
            {
                { DeviceInfo.PGroupParameter.P100, new short[] { 0, 0, 0, 7 } },
                { DeviceInfo.PGroupParameter.P800, new short[12] },
                { DeviceInfo.PGroupParameter.U100, new short[] { 0x2005 } },
            };
            groups[DeviceInfo.PGroupParameter.P800][11] = 0x0209;
            // P2-10 has no array, so its value 5 must survive unchanged.
            var values = new List<ServoParaVal> { new ServoParaVal("P0-03", 0), new ServoParaVal("P7-11.0～1", 0), new ServoParaVal("U1-00", 0), new ServoParaVal("P2-10", 5) };
            int steps = 0;

            ReadwriteOperation.DataProcessing(new List<RealParaItem> { table.FindParam("P0-03"), table.FindParam("P7-11.0～1"), table.FindParam("U1-00"), table.FindParam("P2-10") }, groups, values, n => steps += n);

            // 7 from index 3, 9 from the low byte of 0x0209, 5 from the low 12 bits of 0x2005, and
            // 5 kept for P2-10.
            Assert.Equal(new[] { 7, 9, 5, 5 }, values.ConvertAll(v => v.Value));
            // The progress callback receives one step per item, including the unread P2-10.
            Assert.Equal(4, steps);
        }

        [Fact]
        public void XmlEntriesRoundTripThroughAZip()
        {
            // A random name under the temp folder keeps runs apart, and finally deletes the file
            // even when an assert fails.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".spro");
            try
            {
                var data = new SaveSevroPgroupData { SevroSerial = "MODEL", ServoSerialNum = 51, FileVersion = "3770" };
                data.Group.Add(new ServoParaVal("P0-03", 2, 0));
                // Each WriteZip adds one named entry to the same archive, so the three calls leave
                // three entries: an int, a data object and null.
                XMLFile.WriteZip(1, path, "Ver.xml");
                XMLFile.WriteZip(data, path, "PGroupData.xml");
                XMLFile.WriteZip(null, path, "SampData.xml");

                // ReadZips takes the target by ref so it can replace it with the object read. An
                // entry that is not there returns false.
                object ver = 0;
                object read = new SaveSevroPgroupData();
                object samp = new SampConfigAndData();
                Assert.True(XMLFile.ReadZips(ref ver, path, "Ver.xml"));
                Assert.True(XMLFile.ReadZips(ref read, path, "PGroupData.xml"));
                // The null entry still reads as success and leaves the passed SampConfigAndData in
                // place.
                Assert.True(XMLFile.ReadZips(ref samp, path, "SampData.xml"));
                Assert.False(XMLFile.ReadZips(ref ver, path, "MachData.xml"));
                Assert.Equal(1, ver);
                Assert.Equal("3770", ((SaveSevroPgroupData)read).FileVersion);
                Assert.Equal(2, ((SaveSevroPgroupData)read).Group[0].Value);
                Assert.IsType<SampConfigAndData>(samp);

                object first = new SaveSevroPgroupData();
                // Read without an entry name, the archive gives null.
                XMLFile.ReadZip(ref first, path);
                Assert.Null(first);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PlainXmlFileIsReadByReadAndReadZip()
        {
            var path = Path.GetTempFileName();
            try
            {
                // Write stores plain XML, and both Read and ReadZip accept that plain file and
                // return the same serial.
                XMLFile.Write(new SaveSevroPgroupData { SevroSerial = "MODEL" }, path);

                object read = new SaveSevroPgroupData();
                object readZip = new SaveSevroPgroupData();
                Assert.True(XMLFile.Read(ref read, path));
                XMLFile.ReadZip(ref readZip, path);
                Assert.Equal("MODEL", ((SaveSevroPgroupData)read).SevroSerial);
                Assert.Equal("MODEL", ((SaveSevroPgroupData)readZip).SevroSerial);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TrGivesEnglishOnlyForEnglish()
        {
            // Lang.Nation is global, so it is saved here and put back in finally.
            var nation = Lang.Nation;
            try
            {
                // The list alternates source text and its English translation.
                Lang.Add(new List<string> { "通讯超时。", "Communication timeout.", "端口被关闭。", "Port closed." });

                Lang.Nation = "en";
                Assert.Equal("Communication timeout.", Lang.Tr("通讯超时。"));
                // Text with no entry comes back unchanged.
                Assert.Equal("未知", Lang.Tr("未知"));
                Lang.Nation = "zh-CHS";
                // Any nation other than en returns the source text.
                Assert.Equal("端口被关闭。", Lang.Tr("端口被关闭。"));
            }
            finally
            {
                Lang.Nation = nation;
            }
        }

        [Fact]
        public void DeviceTestsFollowSeriesCodes()
        {
            // The Servoseries and SerialNo codes decide which device checks hold; only the
            // combinations shown are asserted.
            var ds5c2 = new DeviceInfo { Servoseries = 63, SerialNo = 49 };
            var multiAxis = new DeviceInfo { Servoseries = 5, SerialNo = 51 };
            var ds3 = new DeviceInfo { Servoseries = 30, SerialNo = 49 };

            Assert.True(ds5c2.IsDS5C2OfTheSameKind && ds5c2.IsNormalDs5() && !ds5c2.IsMultiAxisModel());
            Assert.True(multiAxis.IsDS5C2OfTheSameKind && multiAxis.IsMultiAxisModel());
            Assert.False(ds3.IsNormalDs5() || ds3.IsDS5C2OfTheSameKind || ds3.IsDS5C1_);
            // Compare returns -1 when the first string is lower and 0 when both are equal.
            Assert.Equal(-1, DeviceInfo.Compare("364F", "3650"));
            Assert.Equal(0, DeviceInfo.Compare("3790", "3790"));
        }
    }
}
