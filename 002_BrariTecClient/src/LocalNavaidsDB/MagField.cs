/*
 * GetMagVar builds this date's coefficient matrices from the base tables plus their yearly change
 * times the years since 2005. It turns the geodetic point into geocentric radius and colatitude,
 * then builds the Legendre functions by recurrence. It sums the north, east and down field
 * components, turns north back to geodetic north and returns the angle between north and east. The
 * static tables are only read, and every working array is local to the call.
 */
using System;

namespace BrariTec.Client.LocalNavaidsDB
{
    /// <summary>
    /// Magnetic variation from the International Geomagnetic Reference Field (IGRF, a public
    /// model of the IAGA): spherical harmonic synthesis of the Gauss coefficients at the WGS84
    /// point, at sea level, for the date (coefficients moved from their epoch by their
    /// secular variation).
    /// </summary>
    public class MagField
    {
        public enum model
        {
            /// <summary>IGRF 10th generation, epoch 2005.0, degree 10, secular variation to degree 8.</summary>
            IGRF05
        }

        /// <summary>
        /// The reference radius sets the scale of the harmonic expansion; the two WGS84 semi-axes
        /// are used only to convert the geodetic point.
        /// </summary>
        private const double EARTH_REFERENCE_RADIUS_KM = 6371.2;
        private const double WGS84_A_KM = 6378.137;
        private const double WGS84_B_KM = 6356.7523142;
        /// <summary>
        /// Highest degree summed; it also sets the size of every n by m matrix.
        /// </summary>
        private const int MAX_DEGREE = 10;

        // g(n,m) and h(n,m) in nT, then their yearly variation in nT/year, n = 1..10, m = 0..n;
        // h(n,0) is not listed.
        private static readonly double[] IGRF05_G =
        {
            -29556.8, -1671.8,
            -2340.5, 3047.0, 1656.9,
            1335.7, -2305.3, 1246.8, 674.4,
            919.8, 798.2, 211.5, -379.5, 100.2,
            -227.6, 354.4, 208.8, -136.6, -168.3, -14.1,
            72.9, 69.6, 76.6, -151.1, -15.0, 14.7, -86.4,
            79.8, -74.4, -1.4, 38.6, 12.3, 9.4, 5.5, 2.0,
            24.8, 7.7, -11.4, -6.8, -18.0, 10.0, 9.4, -11.4, -5.0,
            5.6, 9.8, 3.6, -7.0, 5.0, -10.8, -1.3, 8.7, -6.7, -9.2,
            -2.2, -6.3, 1.6, -2.5, -0.1, 3.0, 0.3, 2.1, 3.9, -0.1, -2.2
        };

        /// <summary>
        /// Read in order of n, then m from 1 to n, matching the cursor at the h assignment in
        /// GetMagVar.
        /// </summary>
        private static readonly double[] IGRF05_H =
        {
            5080.0,
            -2594.9, -516.7,
            -200.4, 269.3, -524.5,
            281.4, -225.8, 145.7, -304.7,
            42.7, 179.8, -123.0, -19.5, 103.6,
            -20.2, 54.7, 63.7, -63.4, 0.0, 50.3,
            -61.4, -22.5, 6.9, 25.4, 10.9, -26.4, -4.8,
            11.2, -21.0, 9.7, -19.8, 16.1, 7.7, -12.8, -0.1,
            -20.1, 12.9, 12.7, -6.7, -8.1, 8.1, 2.9, -7.9, 6.0,
            2.4, 0.2, 4.4, 4.7, -6.5, -1.0, -3.4, -0.9, -2.3, -8.0
        };

        /// <summary>
        /// The yearly-change tables stop at degree 8; degrees 9 and 10 keep their base values for
        /// any date.
        /// </summary>
        private static readonly double[] IGRF05_G_SV =
        {
            8.8, 10.8,
            -15.0, -6.9, -1.0,
            -0.3, -3.1, -0.9, -6.8,
            -2.5, 2.8, -7.1, 5.9, -3.2,
            -2.6, 0.4, -3.0, -1.2, 0.2, -0.6,
            -0.8, 0.2, -0.2, 2.1, -2.1, -0.4, 1.3,
            -0.4, 0.0, -0.2, 1.1, 0.6, 0.4, -0.5, 0.9,
            -0.2, 0.2, -0.2, 0.2, -0.2, 0.2, 0.5, -0.7, 0.5
        };

        private static readonly double[] IGRF05_H_SV =
        {
            -21.3,
            -23.3, -14.0,
            5.4, -6.5, -2.0,
            2.0, 1.8, 5.6, 0.0,
            0.1, 1.8, 2.0, 4.5, -1.0,
            -0.4, -1.9, -0.4, -0.4, -0.2, 0.9,
            0.8, 0.4, 0.1, 0.2, -0.9, -0.3, 0.3,
            -0.2, 0.2, 0.2, 0.4, 0.2, -0.3, 0.5, 0.4
        };

        /// <summary>
        /// Magnetic variation in degrees, east positive, at the point (degrees, north and east
        /// positive) on the date.
        /// </summary>
        public double GetMagVar(DateTime date, double longitude, double latitude, model m)
        {
            // Fractional years from the epoch, negative before 2005; for example 1 January 2010
            // gives 5.0, and day 183 of 2005 gives 182 / 365.25, about 0.498.
            double years = date.Year + (date.DayOfYear - 1) / 365.25 - 2005.0;
            double[,] g = new double[MAX_DEGREE + 1, MAX_DEGREE + 1];
            double[,] h = new double[MAX_DEGREE + 1, MAX_DEGREE + 1];
            // Four separate cursors are needed: the g tables have an m = 0 entry that h lacks, and
            // the change tables end after degree 8.
            int ig = 0, ih = 0, igsv = 0, ihsv = 0;
            for (int n = 1; n <= MAX_DEGREE; n++)
            {
                for (int k = 0; k <= n; k++)
                {
                    bool hasSV = n <= 8;
                    g[n, k] = IGRF05_G[ig++] + (hasSV ? IGRF05_G_SV[igsv++] * years : 0);
                    if (k > 0)
                    {
                        h[n, k] = IGRF05_H[ih++] + (hasSV ? IGRF05_H_SV[ihsv++] * years : 0);
                    }
                }
            }

            // Geodetic (WGS84) to geocentric: radius r and the cos/sin of the geocentric colatitude.
            double lat = latitude * Math.PI / 180;
            double lon = longitude * Math.PI / 180;
            double a2 = WGS84_A_KM * WGS84_A_KM;
            double b2 = WGS84_B_KM * WGS84_B_KM;
            // ct and st start as cos and sin of the geodetic colatitude, that is sin and cos of
            // the latitude.
            double ct = Math.Sin(lat);
            double st = Math.Cos(lat);
            double aa = a2 * st * st;
            double bb = b2 * ct * ct;
            double cc = aa + bb;
            double dd = Math.Sqrt(cc);
            // Geocentric radius in km at sea level; at the equator aa is a² and bb is 0, so r is
            // the semi-major axis and sd is 0, which leaves the colatitude unchanged.
            double r = Math.Sqrt((a2 * aa + b2 * bb) / cc);
            // cd and sd are cos and sin of the small angle between the geodetic and geocentric
            // verticals.
            double cd = dd / r;
            double sd = (a2 - b2) / dd * ct * st / r;
            // The old ct is kept because the next line overwrites ct before st is recomputed from
            // it.
            double ct0 = ct;
            ct = ct * cd - st * sd;
            st = st * cd + ct0 * sd;

            // Schmidt semi-normalised associated Legendre functions and their colatitude derivative.
            double[,] p = new double[MAX_DEGREE + 1, MAX_DEGREE + 1];
            double[,] dp = new double[MAX_DEGREE + 1, MAX_DEGREE + 1];
            // P(0,0) = 1 seeds both recurrences.
            p[0, 0] = 1;
            for (int n = 1; n <= MAX_DEGREE; n++)
            {
                for (int k = 0; k <= n; k++)
                {
                    if (n == k)
                    {
                        // For n = 1 the factor is 1, so P(1,1) is sin θ; above that the square
                        // root keeps the Schmidt normalisation.
                        double f = n == 1 ? 1 : Math.Sqrt((2.0 * n - 1) / (2.0 * n));
                        p[n, n] = f * st * p[n - 1, n - 1];
                        dp[n, n] = f * (st * dp[n - 1, n - 1] + ct * p[n - 1, n - 1]);
                    }
                    else
                    {
                        double k1 = Math.Sqrt((double)(n - 1) * (n - 1) - k * k);
                        double k2 = Math.Sqrt((double)n * n - k * k);
                        // For n = 1, k = 0 the terms from degree n - 2 are zero and k2 is 1,
                        // giving P(1,0) = cos θ.
                        double p2 = n >= 2 ? p[n - 2, k] : 0;
                        double dp2 = n >= 2 ? dp[n - 2, k] : 0;
                        p[n, k] = ((2 * n - 1) * ct * p[n - 1, k] - k1 * p2) / k2;
                        // Derivative with respect to colatitude; the derivative of cos θ is -sin
                        // θ, hence the minus st term.
                        dp[n, k] = ((2 * n - 1) * (ct * dp[n - 1, k] - st * p[n - 1, k]) - k1 * dp2) / k2;
                    }
                }
            }

            double x = 0, y = 0, z = 0;
            double ratio = EARTH_REFERENCE_RADIUS_KM / r;
            for (int n = 1; n <= MAX_DEGREE; n++)
            {
                // (a / r)^(n+2) is the radial factor of every component at degree n.
                double rn = Math.Pow(ratio, n + 2);
                for (int k = 0; k <= n; k++)
                {
                    double cosml = Math.Cos(k * lon);
                    double sinml = Math.Sin(k * lon);
                    double gh = g[n, k] * cosml + h[n, k] * sinml;
                    x += rn * gh * dp[n, k];
                    // At a geocentric pole st is 0; the east sum is skipped there to avoid
                    // dividing by zero, so Y stays 0.
                    if (st != 0)
                    {
                        y += rn * k * (g[n, k] * sinml - h[n, k] * cosml) * p[n, k] / st;
                    }
                    z -= rn * (n + 1) * gh * p[n, k];
                }
            }

            // Back to the geodetic north.
            double xGeodetic = x * cd + z * sd;
            // Degrees in (-180, 180], east positive; for example Y = 0 with a positive north
            // component gives 0.
            return Math.Atan2(y, xGeodetic) * 180 / Math.PI;
        }
    }
}
