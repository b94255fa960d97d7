/*
 * Wraps System.Random so that each draw can optionally be recorded with a running count, the seed
 * and a caller-supplied note. Every Next and NextDouble overload draws from the inner generator,
 * hands the value to Log and then returns it unchanged. Log records only while EnableLogs is true,
 * and the records build up in memory until WriteLogFile writes them to two files: one with the
 * short lines, the other with each line followed by the stack trace of the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace BrariTec.Client
{
    public class CustomRandom
    {
        private int _randCount;
        public bool EnableLogs { get; set; }

        private Random _random;
        /// <summary>
        /// Appears in every log line; it is -1 when the parameterless constructor was used.
        /// </summary>
        private int _seed;
        private List<string> _logs = new List<string>();
        private List<string> _fullLogs = new List<string>();

        public CustomRandom()
        {
            EnableLogs = false; //Set to true to debug randomness

            _random = new Random();
            _seed = -1;
        }

        /// <summary>
        /// System.Random given the same seed yields the same sequence, so a logged run can be
        /// repeated draw for draw.
        /// </summary>
        public CustomRandom(int seed)
        {
            EnableLogs = false; //Set to true to debug randomness

            _random = new Random(seed);
            _seed = seed;
        }

        public double NextDouble(string extraLog = null)
        {
            var result = _random.NextDouble();
            Log(result, extraLog);
            return result;
        }

        public int Next(string extraLog = null)
        {
            var result = _random.Next();
            Log(result, extraLog);
            return result;
        }

        /// <summary>
        /// The result lies in [0, maxValue), as System.Random.Next defines it.
        /// </summary>
        public int Next(int maxValue, string extraLog = null)
        {
            var result = _random.Next(maxValue);
            Log(result, extraLog);
            return result;
        }

        public int Next(int minValue, int maxValue, string extraLog = null)
        {
            var result = _random.Next(minValue, maxValue);
            Log(result, extraLog);
            return result;
        }

        public void WriteLogFile()
        {
            if (EnableLogs)
            {
                var logPath = "C:\\Users\\jdoe\\Desktop\\onairwpf.txt";
                if (File.Exists(logPath))
                    File.Delete(logPath);

                File.WriteAllLines(logPath, _logs);

                logPath = "C:\\Users\\jdoe\\Desktop\\onairwpf_full.txt";
                if (File.Exists(logPath))
                    File.Delete(logPath);

                File.WriteAllLines(logPath, _fullLogs);
            }
        }

        void Log(double result, string extraLog)
        {
            if (EnableLogs)
            {
                // The counter advances only while logging is on, so draws made with logs off are
                // not numbered.
                _randCount++;
                var log = string.Format("#{0} {1} {2} {3}",
                    _randCount,
                    _seed,
                    result,
                    extraLog);

                _logs.Add(log);

                // Passing true asks for file and line details where symbols are available; the
                // trace goes only into the full log.
                var st = new StackTrace(true);
                _fullLogs.Add(log + "\n" + st.ToString() + "\n");
            }
        }
    }
}
