/*
 * Measures the time between checkpoints with a single static stopwatch and writes each interval to
 * the navigation log and to Trace. Start stores an optional company filter, restarts the stopwatch
 * and emits a first tick. Tick reports the time since the previous tick at once. TickCumul only
 * stores that interval, so DisplayTickCumul can later report per-message totals and statistics.
 * Start, Tick, TickCumul and DisplayTickCumul all check ShouldLog first, so with a filter set they
 * do nothing unless the current company matches it.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public static class DebugWatch
    {
        /// <summary>
        /// One interval stored by TickCumul: the message it was reported under and the milliseconds
        /// since the preceding tick.
        /// </summary>
        public class TickCumulLog
        {
            public string Message { get; set; }
            public long ElapsedMs { get; set; }
        }

        private static Stopwatch _sw;
        /// <summary>
        /// Stopwatch reading at the last Tick or TickCumul. Both methods update it, so an interval
        /// measured by either one excludes time already reported by the other.
        /// </summary>
        private static long _lastTickMs;

        private static List<TickCumulLog> _tickCumuls;
        /// <summary>
        /// Null means log for every company; otherwise log only while that company is current.
        /// </summary>
        private static Guid? _debugCompanyId;

        public static void Start(Guid? debugCompanyId = null)
        {
            // Stored before the ShouldLog check so that the check uses the new filter.
            _debugCompanyId = debugCompanyId;
            if (!ShouldLog())
            {
                return;
            }

            // Discards any earlier stopwatch so the new one starts at zero.
            Stop();

            _sw = new Stopwatch();
            _sw.Start();
            _lastTickMs = 0;

            _tickCumuls = new List<TickCumulLog>();

            Tick("START Debug Watch");
        }

        public static void Stop()
        {
            if (_sw != null)
            {
                _sw.Stop();
                _sw = null;
            }
        }

        public static void Tick(string message)
        {
            if (!ShouldLog())
            {
                return;
            }

            long currentMs = _sw.ElapsedMilliseconds;
            // Example: last tick at 1200 ms and a reading of 1450 ms give 250 ms.
            long deltaMs = currentMs - _lastTickMs;

            MakeTrace(message, deltaMs);

            _lastTickMs = currentMs;
        }

        public static void TickCumul(string message)
        {
            if (!ShouldLog())
            {
                return;
            }

            long currentMs = _sw.ElapsedMilliseconds;
            long deltaMs = currentMs - _lastTickMs;
            _lastTickMs = currentMs;

            _tickCumuls.Add(new TickCumulLog()
            {
                ElapsedMs = deltaMs,
                Message = message
            });
        }

        public static void DisplayTickCumul()
        {
            if (!ShouldLog())
            {
                return;
            }

            // Groups the stored intervals by exact message. Each group prints its count, min, max
            // and truncated average, with the group's sum as the trailing milliseconds. Example:
            // intervals 10, 20 and 40 under one message print count 3, min 10, max 40, avg 23 and
            // 70ms.
            foreach (var grouped in _tickCumuls.GroupBy(c => c.Message).ToList())
            {
                var group = grouped.ToList();
                long totalMs = group.Sum(l => l.ElapsedMs);

                string message = grouped.Key;
                MakeTrace($"{message} ({group.Count}, min: {group.Min(l => l.ElapsedMs)}, max: {group.Max(l => l.ElapsedMs)}, avg: {(long)group.Average(l => l.ElapsedMs)})", totalMs);
            }

            // Clearing makes the next accumulation round start empty.
            _tickCumuls.Clear();
        }

        private static bool ShouldLog()
        {
            if (!_debugCompanyId.HasValue)
            {
                return true;
            }

            // Lifted equality on the nullable id; when there is no current company, it never
            // matches.
            if (GlobalData.Instance.CurrentCompany != null && GlobalData.Instance.CurrentCompany.Id == _debugCompanyId)
            {
                return true;
            }

            return false;
        }

        private static void MakeTrace(string message, long elapsedMs)
        {
            // The timestamp is UTC, formatted to the second.
            string completeMessage = $"[{DateTime.UtcNow:HH:mm:ss}] {message}: {elapsedMs}ms";
            Navigation.AddNavLog(completeMessage);
            Trace.TraceInformation(completeMessage);
        }
    }
}
