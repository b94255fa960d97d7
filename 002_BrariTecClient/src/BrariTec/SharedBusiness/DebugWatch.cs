/*
 * Measures elapsed time between checkpoints with one process-wide stopwatch. Start must run first.
 * Tick and TickCumul both measure from the previous checkpoint and advance it: Tick passes the
 * interval straight to MakeTrace, while TickCumul stores it. DisplayTickCumul groups the stored
 * intervals by message into summary lines and empties the store. All state is static and shared by
 * every caller.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
    public static class DebugWatch
    {
        public class TickCumulLog
        {
            public String Message { get; set; }
            public Int64 ElapsedMs { get; set; }
        }

        private static Stopwatch _sw;
        private static Int64 _lastTickMs;
        private static List<TickCumulLog> _tickCumuls;

        public static void Start()
        {
            if (_sw != null)
            {
                _sw.Stop();
                _sw = null;
            }
            _sw = new Stopwatch();
            _sw.Start();
            _lastTickMs = 0;
            _tickCumuls = new List<TickCumulLog>();
            // Sets a first checkpoint right after the reset, so its interval is near zero.
            Tick("START Debug Watch");
        }

        public static void Tick(string message)
        {
            // Calls made before Start or after Stop are ignored.
            if (_sw == null) return;
            Int64 currentMs = _sw.ElapsedMilliseconds;
            Int64 elapsedMs = currentMs - _lastTickMs;
            MakeTrace(message, elapsedMs);
            _lastTickMs = currentMs;
        }

        public static void TickCumul(string message)
        {
            if (_sw == null) return;
            Int64 currentMs = _sw.ElapsedMilliseconds;
            Int64 elapsedMs = currentMs - _lastTickMs;
            _lastTickMs = currentMs;
            _tickCumuls.Add(new TickCumulLog() { ElapsedMs = elapsedMs, Message = message });
        }

        public static List<string> DisplayTickCumul()
        {
            // Returns an empty list if Start never ran. Stop keeps stored intervals, so a summary
            // can still be taken after stopping.
            if (_tickCumuls == null) return new List<string>();
            List<string> result = new List<string>();
            List<IGrouping<string, TickCumulLog>> groupList = _tickCumuls.GroupBy(c => c.Message).ToList();
            foreach (IGrouping<string, TickCumulLog> g in groupList)
            {
                List<TickCumulLog> ticksCumul = g.ToList();
                String totalElapsed = ticksCumul.Sum(l => l.ElapsedMs).ToString();
                // Three "load" entries of 4, 6 and 11 ms give "load (3, total: 21, min: 4, max:
                // 11, avg: 7)"; the cast truncates an average such as 4.5 to 4.
                String message = $"{g.Key} ({ticksCumul.Count}, total: {ticksCumul.Sum(l => l.ElapsedMs)}, min: {ticksCumul.Min(l => l.ElapsedMs)}, max: {ticksCumul.Max(l => l.ElapsedMs)}, avg: {(Int64)ticksCumul.Average(l => l.ElapsedMs)})";
                result.Add(message);
                MakeTrace(message, long.Parse(totalElapsed));
            }
            // Clearing makes each call report only intervals recorded since the previous call.
            _tickCumuls.Clear();
            return result;
        }

        public static void Stop()
        {
            if (_sw == null) return;
            _sw.Stop();
            _sw = null;
        }

        private static void MakeTrace(string message, Int64 elapsedMs)
        {
            string data = $"[{DateTime.UtcNow:HH:mm:ss}] {message}: {elapsedMs}ms";
        }
    }
}
