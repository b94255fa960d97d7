/*
 * Checks that Cryptography.Encrypt and Decrypt round-trip both strings and byte arrays under a
 * key. It also checks that decrypting with a different key throws CryptographicException rather
 * than returning garbage.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using BrariTec.Client;
using Xunit;

namespace BrariTec.Tests
{
    public class CryptographyTests
    {
        [Fact]
        public void String_RoundTrips_AsTheRememberedPasswordAndAirportCacheUseIt()
        {
            // The en dash makes the text non-ASCII, so the round trip also covers multi-byte
            // characters.
            const string json = "[{\"ICAO\":\"LFPG\",\"Name\":\"Paris – Charles de Gaulle\"}]";

            string stored = Cryptography.Encrypt(json, "<CACHE_ENCRYPTION_KEY>");

            // The stored form must not show the plain code.
            Assert.DoesNotContain("LFPG", stored);
            Assert.Equal(json, Cryptography.Decrypt(stored, "<CACHE_ENCRYPTION_KEY>"));
        }

        [Fact]
        public void Bytes_RoundTrip_AsThePOICacheUsesThem()
        {
            // A thousand bytes, far longer than the string cases.
            byte[] zipped = Encoding.UTF8.GetBytes(new string('x', 1000));

            byte[] stored = Cryptography.Encrypt(zipped, "POIS_CACHE_KEY_PLACEHOLDER");

            Assert.Equal(zipped, Cryptography.Decrypt(stored, "POIS_CACHE_KEY_PLACEHOLDER"));
        }

        [Fact]
        public void WrongKey_Throws_SoCallersDropTheFileAndReload()
        {
            string stored = Cryptography.Encrypt("secret", "<encryption-key>");

            Assert.Throws<CryptographicException>(() => Cryptography.Decrypt(stored, "another-key"));
        }
    }
}
