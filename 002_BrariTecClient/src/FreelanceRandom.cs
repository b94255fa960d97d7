/*
 * Seeded subtractive pseudo-random generator: the constructor fills a 55-entry table from the seed
 * and scrambles it, then each Sample replaces one entry with the difference of two entries 21
 * slots apart and returns it. NextDouble and Next only scale that sample, so equal seeds give
 * equal sequences.
 */
using System;

namespace BrariTec.Client
{
    public class FreelanceRandom
    {
        private const int MSEED = 161803398;
        private const int MBIG = int.MaxValue;

        private int _inext;
        private int _inextp;
        private readonly int[] _sa = new int[56];

        public FreelanceRandom(int seed)
        {
            // Math.Abs(int.MinValue) would throw, so that seed is mapped to int.MaxValue instead.
            var ii = seed == int.MinValue ? MBIG : Math.Abs(seed);
            var mj = MSEED - ii;
            _sa[55] = mj;

            var mk = 1;
            for (var i = 1; i < 55; i++)
            {
                // 21 and 55 are coprime, so i = 1..54 writes each index 1..54 exactly once; index
                // 55 was set above and index 0 stays unused.
                var idx = (21 * i) % 55;
                _sa[idx] = mk;
                mk = mj - mk;
                if (mk < 0) mk += MBIG;
                mj = _sa[idx];
            }

            for (var k = 1; k < 5; k++)
            {
                for (var i = 1; i < 56; i++)
                {
                    _sa[i] = _sa[i] - _sa[1 + (i + 30) % 55];
                    if (_sa[i] < 0) _sa[i] = _sa[i] + MBIG;
                }
            }

            _inext = 0;
            _inextp = 21;
        }

        private int Sample()
        {
            var inext = _inext + 1;
            var inextp = _inextp + 1;
            if (inext >= 56) inext = 1;
            if (inextp >= 56) inextp = 1;

            var retVal = _sa[inext] - _sa[inextp];
            // Keeps every sample in [0, MBIG), so NextDouble stays in [0, 1).
            if (retVal == MBIG) retVal--;
            if (retVal < 0) retVal += MBIG;

            _sa[inext] = retVal;
            _inext = inext;
            _inextp = inextp;

            return retVal;
        }

        public double NextDouble()
        {
            return (Sample() * (1.0 / MBIG));
        }

        public int Next(int max)
        {
            return Next(0, max);
        }

        public int Next(int min, int max)
        {
            // Example: Next(5, 10) with a sample of half MBIG gives floor(0.5 × 5) + 5 = 7;
            // results lie in [min, max) when max > min.
            return ToInt32(Math.Floor(Sample() * (1.0 / MBIG) * ((double)max - (double)min)) + (double)min);
        }

        private static int ToInt32(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value)) return 0;
            // Wraps modulo 2^32 and reinterprets the bits as a signed int; NaN and infinities give
            // 0.
            var d = Math.Truncate(value) % 4294967296.0;
            if (d < 0) d += 4294967296.0;
            return unchecked((int)(uint)d);
        }
    }
}
