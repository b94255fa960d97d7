/*
 * Exercises shared geometry, airport, pay, seating, flight, company, skill, sun and magnetic rules
 * with fixed inputs, and drives the WebSocket session and server over real loopback sockets. The
 * rule tests are pure calls checked against worked figures. The socket tests play the browser side
 * by hand: they write raw handshake and frame bytes and read the replies through the ReadUntil and
 * ReadExactly helpers. They wait on the session's events with a 5 s limit. The server test uses
 * the shared WebSocketServer.Instance and closes it in finally so the port is freed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BrariTec.Api;
using BrariTec.Client;
using BrariTec.SharedBusiness;
using Xunit;

namespace BrariTec.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other, so tests marked
    /// LocalConf never overlap.
    /// </summary>
    [Collection("LocalConf")]
    public class SharedRulesTests
    {
        [Fact]
        public void DistanceAndHeading_JfkToHeathrow()
        {
            int distance = 0;
            int heading = 0;
            // The ref form fills whole numbers, so the 2989.15 NM and 51.35° given by the
            // extension forms come out as 2989 and 51.
            Api.Formulae.ComputeDistanceHeading(40.6398, -73.7789, 51.4706, -0.4619, ref distance, ref heading);

            Assert.Equal(2989, distance);
            Assert.Equal(51, heading);
            // The extension forms the trackers use give the same figures.
            Assert.Equal(2989.15, 40.6398.ComputeDistance(-73.7789, 51.4706, -0.4619), 2);
            Assert.Equal(51.35, 40.6398.ComputeHeading(-73.7789, 51.4706, -0.4619), 2);
        }

        [Fact]
        public void PointOnGreatCircle_60NMNorthIsOneDegree()
        {
            // Moving 60 NM due north from 45° N 7° E lands one degree further north, as one degree
            // of latitude is about 60 NM. Longitude must not drift along a meridian.
            MapLocation p = SharedFormulae.ComputePointOnGreatCircle2(45, 7, 0, 60);

            Assert.Equal(46.0, p.Latitude, 2);
            Assert.Equal(7.0, p.Longitude, 6);
        }

        [Fact]
        public void CanUse_ShortGrassStripByClass()
        {
            // The strip's 2000 is below both 3000 minimums and it has no hard runway, so only the
            // class rules or the unpaved rule can let an aircraft in.
            Airport strip = new Airport { LongestRunwayLength = 2000, LongestHardRunwayLength = 0, HasWaterRunway = true };
            AircraftType helicopter = new AircraftType { MinRunwayLength = 3000, AircraftClass = new AircraftClass { ShortName = "HELO" } };
            AircraftType seaplane = new AircraftType { MinRunwayLength = 3000, AircraftClass = new AircraftClass { ShortName = "SEPS" } };
            AircraftType bushPlane = new AircraftType { MinRunwayLength = 1500, AcceptsUnpavedRunways = true, AircraftClass = new AircraftClass { ShortName = "SEP" } };
            AircraftType jet = new AircraftType { MinRunwayLength = 1500, AcceptsUnpavedRunways = false, AircraftClass = new AircraftClass { ShortName = "JET" } };

            // The helicopter and seaplane classes pass despite the longer minimum, and the
            // unpaved-capable aircraft passes on length. The jet fails because the only runway is
            // not hard.
            Assert.True(LocalAirportsCache.CanUse(strip, helicopter));
            Assert.True(LocalAirportsCache.CanUse(strip, seaplane));
            Assert.True(LocalAirportsCache.CanUse(strip, bushPlane));
            Assert.False(LocalAirportsCache.CanUse(strip, jet));
        }

        [Fact]
        public void FreelancePay_BoostLevelRaisesPay()
        {
            // Only the seventh argument differs: null means no boost and 2 means boost level 2.
            // Without the boost, 2940 + 1000 = 3940, floored to 3900.
            FreelancePay plain = SharedFreelancePayBusiness.ComputePay(300, 1, 200, false, 1, false, null, false);
            FreelancePay boosted = SharedFreelancePayBusiness.ComputePay(300, 1, 200, false, 1, false, 2, false);

            // 2.45 h x 1200 = 2940, +10 % at boost level 2 = 3234, plus the 1000 base, floored to 100.
            Assert.Equal(3900, plain.Pay);
            Assert.Equal(4200, boosted.Pay);
        }

        [Fact]
        public void SeatsConfiguration_HigherClassSeatsLowerClassPassengers()
        {
            Assert.True(SeatConfigurationBusiness.CheckSeatsConfiguration(false, 10, 4, 2, 10, 0, 6).IsValid);
            // The first flag alone turns the same seat and passenger counts from invalid to valid
            // in this call and the next.
            Assert.False(SeatConfigurationBusiness.CheckSeatsConfiguration(false, 0, 0, 3, 10, 10, 2).IsValid);
            Assert.True(SeatConfigurationBusiness.CheckSeatsConfiguration(true, 0, 0, 3, 10, 10, 2).IsValid);
        }

        [Fact]
        public void AllowedAircraft_ClassFighterAndEmptyWeight()
        {
            // A null allowed list accepts any class, and SEPS passes a list holding SEP, so
            // matching is not exact equality with whole entries.
            Assert.True(SharedFlightBusiness.CheckAllowedAircraft(null, "JET", false, 20000));
            Assert.True(SharedFlightBusiness.CheckAllowedAircraft("SEP,MEP", "SEPS", false, 2000));
            Assert.False(SharedFlightBusiness.CheckAllowedAircraft("SEP,MEP", "JET", false, 2000));
            // FIGHTER in the list rejects a JET when the fighter flag is false.
            Assert.False(SharedFlightBusiness.CheckAllowedAircraft("FIGHTER", "JET", false, 2000));
            // A numeric allowed value is read as an empty-weight limit, and the message prints it
            // with a thousands separator.
            Assert.Equal("This payload can only be loaded into an aircraft of 6,000 lbs empty weight or less.",
                SharedFlightBusiness.ComputeDisallowedString("6000", "SET", false, 7000));
        }

        [Fact]
        public void SimElapsedTime_SkipsTheTimeBeforeAResume()
        {
            DateTime start = new DateTime(2024, 5, 1, 10, 0, 0);
            List<FlightEventPoint> events = new List<FlightEventPoint>
            {
                new FlightEventPoint { Event = FlightEventType.GlideStarted, SimDate = start },
                new FlightEventPoint { Event = FlightEventType.Pause, SimDate = start.AddMinutes(10) },
                new FlightEventPoint { Event = FlightEventType.Resume, SimDate = start.AddMinutes(40) },
            };

            // Elapsed sim time counts the 10 minutes before the pause and the 5 after the resume,
            // skipping the 30 paused minutes, for 15 in all.
            Assert.Equal(TimeSpan.FromMinutes(15), SharedFlightBusiness.GetSimElapsedTime(events, start, start.AddMinutes(45)));
        }

        [Fact]
        public void ManagementMode_OnceEverySevenDays()
        {
            // A null last change allows an update, 6 days ago is refused and 8 days ago is
            // allowed. The exact seven-day boundary is not pinned here.
            Assert.True(SharedCompanyBusiness.CanUpdateManagementMode(null, true));
            Assert.False(SharedCompanyBusiness.CanUpdateManagementMode(DateTime.UtcNow.AddDays(-6), true));
            Assert.True(SharedCompanyBusiness.CanUpdateManagementMode(DateTime.UtcNow.AddDays(-8), true));
        }

        [Fact]
        public void SkillTree_BranchOpensWithItsParent()
        {
            List<CompanySkillInfo> none = CompanySkillsSharedBusiness.GetSkillsInfos(new List<Api.CompanySkillEnum>());
            List<CompanySkillInfo> withMain = CompanySkillsSharedBusiness.GetSkillsInfos(new List<Api.CompanySkillEnum> { Api.CompanySkillEnum.FINANCE_Main_100 });

            // With no skills owned only the branch root is open. Loans opens once the main skill
            // is owned, while ParkingFee stays closed with only that skill.
            Assert.True(none.Find(s => s.Skill == Api.CompanySkillEnum.FINANCE_Main_100).CanAccess);
            Assert.False(none.Find(s => s.Skill == Api.CompanySkillEnum.FINANCE_Loans_110).CanAccess);
            Assert.True(withMain.Find(s => s.Skill == Api.CompanySkillEnum.FINANCE_Loans_110).CanAccess);
            Assert.False(withMain.Find(s => s.Skill == Api.CompanySkillEnum.FINANCE_ParkingFee_111).CanAccess);
            // Skills marked _DELETED are left out of the list entirely.
            Assert.DoesNotContain(none, s => s.Skill == Api.CompanySkillEnum.MISSION_LoadSpeedPAX_310_DELETED);
        }

        [Fact]
        public void SunTimes_LondonMidsummerAndPolarNight()
        {
            DateTime sunrise = default(DateTime), sunset = default(DateTime);
            bool noSunrise = false, noSunset = false;
            // An offset of 0 gives the times in UTC, and the asserted windows allow a few minutes
            // of slack for the formula.
            SunTimes.Instance.CalculateSunRiseSetTimes(51.5074, -0.1278, new DateTime(2024, 6, 21), 0, ref sunrise, ref sunset, ref noSunrise, ref noSunset);

            Assert.InRange(sunrise, new DateTime(2024, 6, 21, 3, 40, 0), new DateTime(2024, 6, 21, 3, 47, 0));
            Assert.InRange(sunset, new DateTime(2024, 6, 21, 20, 18, 0), new DateTime(2024, 6, 21, 20, 25, 0));

            // At about 69.6° N in midwinter the sun stays below the horizon, which is reported
            // through noSunrise rather than as a time.
            SunTimes.Instance.CalculateSunRiseSetTimes(69.6492, 18.9553, new DateTime(2024, 12, 21), 0, ref sunrise, ref sunset, ref noSunrise, ref noSunset);
            Assert.True(noSunrise);
        }

        [Fact]
        public void MagVar_EastInCaliforniaWestInNewYork()
        {
            Client.LocalNavaidsDB.MagField field = new Client.LocalNavaidsDB.MagField();
            DateTime date = new DateTime(2005, 1, 1);

            // GetMagVar takes longitude before latitude, unlike the other formulae here. Easterly
            // variation comes out positive and westerly negative.
            Assert.InRange(field.GetMagVar(date, -122.375, 37.619, Client.LocalNavaidsDB.MagField.model.IGRF05), 14.0, 16.0);
            Assert.InRange(field.GetMagVar(date, -73.779, 40.640, Client.LocalNavaidsDB.MagField.model.IGRF05), -14.5, -12.5);
        }

        [Fact]
        public void WebSocketSession_HandshakeThenTextFrame()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                using (TcpClient browser = new TcpClient("127.0.0.1", port))
                using (WebSocketSession session = new WebSocketSession(listener.AcceptTcpClient()))
                {
                    // The events are awaited through reset events with a 5 s limit, so the test
                    // does not depend on which thread raises them or when.
                    ManualResetEventSlim handshake = new ManualResetEventSlim();
                    ManualResetEventSlim disconnected = new ManualResetEventSlim();
                    session.HandshakeCompleted += (s, e) => handshake.Set();
                    session.Disconnected += (s, e) => disconnected.Set();
                    session.Start();

                    NetworkStream stream = browser.GetStream();
                    byte[] request = Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Key: dGhlIHNhbXBsZSBub25jZQ==\r\nSec-WebSocket-Version: 13\r\n\r\n");
                    stream.Write(request, 0, request.Length);

                    // The handshake reply ends at the first blank line. It is read byte by byte so
                    // the text frame after it stays unread in the stream.
                    string response = ReadUntil(stream, "\r\n\r\n");
                    Assert.StartsWith("HTTP/1.1 101", response);
                    // The accept value of RFC 6455's own example key.
                    Assert.Contains("Sec-WebSocket-Accept: s3pPLMBiTxaQ9kYGzzhZRbK+xOo=", response);
                    Assert.True(handshake.Wait(5000));

                    session.SendMessage("hello");
                    byte[] frame = new byte[7];
                    ReadExactly(stream, frame);
                    // 0x81 is FIN plus the text opcode, and 5 is the payload length with no mask
                    // bit, since frames from a server are unmasked.
                    Assert.Equal(new byte[] { 0x81, 5, (byte)'h', (byte)'e', (byte)'l', (byte)'l', (byte)'o' }, frame);

                    // A masked close from the client ends the session.
                    stream.Write(new byte[] { 0x88, 0x80, 1, 2, 3, 4 }, 0, 6);
                    Assert.True(disconnected.Wait(5000));
                }
            }
            finally
            {
                // Stopping the listener in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void WebSocketServer_CloseFreesThePort_SoListenWorksAgain()
        {
            // A throwaway listener finds a free port and releases it for the server to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            WebSocketServer.Instance.Listen(port);
            // The pause gives Listen time to bind before Close runs.
            Thread.Sleep(200);
            WebSocketServer.Instance.Close();
            try
            {
                // If Close left the port bound, this second Listen on the same port would fail.
                WebSocketServer.Instance.Listen(port);
            }
            finally
            {
                // The shared singleton is closed again so later tests can use the port.
                WebSocketServer.Instance.Close();
            }
        }

        /// <summary>
        /// Stops at end of stream and returns what was read, so a closed connection yields a short
        /// string and a failing assertion rather than an exception.
        /// </summary>
        private static string ReadUntil(NetworkStream stream, string end)
        {
            StringBuilder sb = new StringBuilder();
            while (!sb.ToString().EndsWith(end))
            {
                int b = stream.ReadByte();
                if (b < 0) break;
                sb.Append((char)b);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Loops because one Read may return fewer bytes than asked. On end of stream it stops and
        /// leaves the rest of the buffer zero, which then fails the frame comparison.
        /// </summary>
        private static void ReadExactly(NetworkStream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0) break;
                read += n;
            }
        }
    }
}
