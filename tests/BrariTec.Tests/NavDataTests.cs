using System;
using System.Collections.Generic;
using System.IO;
using BrariTec.SharedBusiness;
using Xunit;

namespace BrariTec.Tests
{
    /// <summary>
    /// Favourite airports imported from installed scenery: the ICAO codes read from a BGL file
    /// and from a package manifest, both written to a temporary file in the test.
    /// </summary>
    public class NavDataTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "braritec-navdata-" + Guid.NewGuid().ToString("N"));

        public NavDataTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static int Ident(string icao)
        {
            // Base 38: letters from 12, digits from 2; the low 5 bits hold other data.
            int value = 0;
            foreach (char c in icao)
                value = value * 38 + (char.IsDigit(c) ? c - '0' + 2 : c - 'A' + 12);
            return (value << 5) | 0x1F;
        }

        [Fact]
        public void Bgl_AirportRecordsGiveTheirIcao_OtherSectionsIgnored()
        {
            var bytes = new byte[56 + 3 * 20 + 2 * 16 + 2 * 56];
            void Int(int offset, int value) => BitConverter.GetBytes(value).CopyTo(bytes, offset);
            Int(0, 0x19920201);
            Int(4, 56);
            Int(20, 3);
            // Section table: a non-airport section, then two airport sections, one with a 16-byte
            // subsection record and one (bit 0x10000) with a 20-byte record whose data offset
            // and size sit at its bytes 12 and 16.
            int table = 56, sub = table + 3 * 20, data = sub + 2 * 16;
            Int(table, 0x13); Int(table + 4, 1); Int(table + 12, data);
            Int(table + 20, 3); Int(table + 24, 1); Int(table + 32, sub);
            Int(table + 40, 3); Int(table + 44, 0x10001); Int(table + 52, sub + 16 - 8);
            Int(sub + 8, data); Int(sub + 12, 56);
            Int(sub + 16 + 4, data + 56); Int(sub + 16 + 8, 56);
            Int(data + 40, Ident("LFPG"));
            Int(data + 56 + 40, Ident("K2W0"));
            string file = Path.Combine(_dir, "airports.bgl");
            File.WriteAllBytes(file, bytes);

            Assert.Equal(new List<string> { "LFPG", "K2W0" }, BGLParser.GetICAOsFromBGL(file));
        }

        [Fact]
        public void Manifest_SceneryTitleGivesIcao_OtherPackagesNone()
        {
            string file = Path.Combine(_dir, "manifest.json");

            File.WriteAllText(file, "{\"content_type\":\"SCENERY\",\"title\":\"LSZH Zurich Airport\"}");
            Assert.Equal(new List<string> { "LSZH" }, BGLParser.GetICAOsFromManifestFile(file));

            File.WriteAllText(file, "{\"content_type\":\"scenery\",\"title\":\"studio-EGLL-heathrow\"}");
            Assert.Equal(new List<string> { "EGLL" }, BGLParser.GetICAOsFromManifestFile(file));

            File.WriteAllText(file, "{\"content_type\":\"aircraft\",\"title\":\"LSZH Zurich\"}");
            Assert.Empty(BGLParser.GetICAOsFromManifestFile(file));
        }
    }
}
