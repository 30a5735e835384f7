/*
 * Solves for the x at which a regularized incomplete Beta integral, taken at b/(b + a*x) with
 * shape values b/2 and a/2, equals a requested level. InvFcdf, the only public member, does this
 * by bisection. Each probe calls beta_inc, which sums a series and scales it by beta, and beta is
 * built from gamma_log values. The class keeps no fields, so each call stands alone. Bad input or
 * non-convergence in beta and beta_inc shows a modal message box and returns NaN instead of
 * throwing.
 */
using System;
using System.Windows.Forms;


namespace Segmentation
{   
    class Statistics
    {
        /*****************************************************************************80
 
        Purpose:

        GAMMA_LOG evaluates the log of the Gamma function.

        Parameters:

            Input, double X, the argument of the Gamma function.  X should be positive.

            Output, double GAMMA_LOG, the logarithm of the Gamma function of X.
        */
        double gamma_log(double x)
        {
            // Coefficients used only when 12 < x <= frtbig. The loop below folds c[0] through c[5]
            // into a nested sum that starts from c[6].
            double[] c = new double[7] 
            {
                -0.001910444077728,
                0.00084171387781295,
                -0.0005952379913043012,
                0.0007936507935003503,
                -0.0027777777777776816,
                0.08333333333333333,
                0.0057083835261
            };
            double corr;
            double d1 = -0.5772156649015329;
            double d2 = 0.42278433509846713;
            double d4 = 1.791759469228055;
            double frtbig = 1.42e+09;
            int i;
            // p1/q1, p2/q2 and p4/q4 are the numerator and denominator coefficients of three
            // rational approximations, each evaluated by Horner's rule for one x range.
            double[] p1 = new double[8]
            {
                4.945235359296727,
                201.8112620856775,
                2290.8383738313464,
                11319.672059033808,
                28557.246356716354,
                38484.962284437934,
                26377.487876241954,
                7225.813979700288
            };
            double[] p2 = new double[8]
            {
                4.974607845568932,
                542.4138599891071,
                15506.93864978365,
                184793.29044456323,
                1.0882047694688288e+06,
                3.33815296798703e+06,
                5.106661678927353e+06,
                3.0741090548505397e+06
            };
            double[] p4 = new double[8]
            {
                14745.0216605994,
                2.4268133694867045e+06,
                1.2147555740450932e+08,
                2.663432449630977e+09,
                2.940378956634554e+10,
                1.702665737765399e+11,
                4.926125793377431e+11,
                5.606251856223951e+11
            };
            double pnt68 = 0.6796875;
            double[] q1 = new double[8]
            {
                67.48212550303778,
                1113.3323938571993,
                7738.757056935398,
                27639.870744033407,
                54993.102062261576,
                61611.22180066002,
                36351.2759150194,
                8785.536302431014
            };
            double[] q2 = new double[8]
            {
                183.03283993705926,
                7765.049321445006,
                133190.38279660742,
                1.1367058213219696e+06,
                5.267964117437947e+06,
                1.3467014543111017e+07,
                1.7827365303532742e+07,
                9.533095591844354e+06
            };
            double[] q4 = new double[8]
            {
                2690.5301758708993,
                639388.5654300093,
                4.135599930241388e+07,
                1.120872109616148e+09,
                1.4886137286788137e+10,
                1.0168035862724382e+11,
                3.4174763455073773e+11,
                4.463158187419713e+11
            };
            double sqrtpi = 0.9189385332046728;
            double xbig = 4.08e+36;
            double xden;
            double xnum;
            double xsml = double.Epsilon;
            double y;
            double ysq;
            //
            //  Check the input
            //
            if (x <= 0.0 || xbig < x)
            {
                // A non-positive or too-large x returns double.MaxValue rather than throwing.
                return double.MaxValue;
            }

            // xsml is double.Epsilon, the smallest positive double, so only that one value reaches
            // this branch, which returns -ln x.
            if (x <= xsml)
            {
                y = -Math.Log(x);
            }
            else
            {

                if (x <= 1.5)
                {
                    // Below pnt68 the result is -ln x plus an approximation at y = x. From pnt68
                    // upward corr is 0 and y = x - 1, so x = 1 gives y = 0 and a result of 0.
                    if (x < pnt68)
                    {
                        corr = -Math.Log(x);
                        y = x;
                    }
                    else
                    {
                        corr = 0.0;
                        y = x - 0.5 - 0.5;
                    }

                    // Ranges (0, 0.5] and [pnt68, 1.5] use p1/q1 with d1. The gap (0.5, pnt68)
                    // uses p2/q2 with d2 at x - 1, while keeping corr = -ln x.
                    if (x <= 0.5 || pnt68 <= x)
                    {
                        xden = 1.0;
                        xnum = 0.0;
                        // After eight Horner steps xnum is a degree-7 polynomial led by p1[0].
                        // xden starts at 1, so it is a degree-8 polynomial with leading
                        // coefficient 1.
                        for (i = 0; i < 8; i++)
                        {
                            xnum = xnum * y + p1[i];
                            xden = xden * y + q1[i];
                        }

                        y = corr + y * (d1 + y * (xnum / xden));
                    }
                    else
                    {
                        ysq = x - 0.5 - 0.5;

                        xden = 1.0;
                        xnum = 0.0;
                        for (i = 0; i < 8; i++)
                        {
                            xnum = xnum * ysq + p2[i];
                            xden = xden * ysq + q2[i];
                        }

                        y = corr + ysq * (d2 + ysq * (xnum / xden));
                    }
                }
                else if (x <= 4.0)
                {
                    // On (1.5, 4] the expansion is centred at 2: x = 2 gives ysq = 0, so y = 0.
                    ysq = x - 2.0;

                    xden = 1.0;
                    xnum = 0.0;
                    for (i = 0; i < 8; i++)
                    {
                        xnum = xnum * ysq + p2[i];
                        xden = xden * ysq + q2[i];
                    }

                    y = ysq * (d2 + ysq * (xnum / xden));
                }
                else if (x <= 12.0)
                {
                    double xm4 = x - 4.0;

                    // Here xden starts at -1, so the denominator's leading term is -xm4^8, and the
                    // constant d4 is added to the quotient term.
                    xden = -1.0;
                    xnum = 0.0;
                    for (i = 0; i < 8; i++)
                    {
                        xnum = xnum * xm4 + p4[i];
                        xden = xden * xm4 + q4[i];
                    }

                    y = d4 + xm4 * (xnum / xden);
                }
                else
                {
                    y = 0.0;

                    // Above frtbig the series is skipped and y stays 0, so only the logarithmic
                    // terms that follow make up the result.
                    if (x <= frtbig)
                    {
                        y = c[6];
                        double x2 = x * x;
                        // After the loop y = c[5] + c[4]/x^2 + ... + c[0]/x^10 + c[6]/x^12.
                        // Dividing by x next turns these into odd powers of 1/x.
                        for (i = 0; i < 6; i++)
                        {
                            y = y / x2 + c[i];
                        }
                    }

                    y /= x;
                    // Adds sqrtpi - (ln x)/2 + x(ln x - 1) to the series term.
                    corr = Math.Log(x);
                    y = y + sqrtpi - 0.5 * corr;
                    y = y + x * (corr - 1.0);
                }

            }

            return y;
        }
        /*****************************************************************************/
        /*
          Purpose:

            BETA evaluates the Beta function.

            BETA ( A, B ) = Integral ( 0 <= t <= 1 ) t**(A-1) * (1-t)**(B-1) dt

                          = Gamma ( A ) * Gamma ( B ) ) / Gamma ( A + B )

          Parameters:

            Input, double X, Y, the arguments of the Beta function.
            X and Y should be nonnegative.

            Output, double BETA, the value of the Beta function.
        */
        double beta(double x, double y)
        {
            // Any non-positive argument shows a modal message box and yields NaN.
            if(x <= 0.0 || y <= 0.0)
            {
                MessageBox.Show("BETA - Fatal error!\nBoth X and Y must be greater than 0.");
                return double.NaN;
            }

            // Combines logs through gamma_log so that large arguments do not overflow before the
            // division. For example, beta(1, 1) = exp(0 + 0 - 0) = 1, because gamma_log(1) and
            // gamma_log(2) both return 0.
            return Math.Exp(gamma_log(x) + gamma_log(y) - gamma_log(x + y));
        }
        /****************************************************************************80

          Purpose:

            BETA_INC evaluates the incomplete Beta function IX(A,B).

            This code is a version of algorithm AS63.
            It computes Ix(a,b).
            This is the cumulative density function of the beta PDF.

            It is assumed that A and B are nonnegative, and that X is between
            0 and 1.  

          Parameters:

            Input, double A, B, parameters of the function, between which
            an ordering is required, but the choice of order is arbitrary.

            Output, double BETA_INC, the value of INCOMPLETE BETA
            function evaluated for the parameters A, B, X.
        */
        double beta_inc(double a, double b, double x)
        {   
            // acu is the stopping tolerance on series terms, used both absolutely and relative to
            // the sum. it_max caps the loop at 10000 terms.
            double acu = 1e-07;
            double ai;
            double cx;
            bool indx;
            int it;
            double pp;
            int ns;
            double psq;
            double qq;
            double rx;
            double temp;
            double term;
            double value;
            double xx;
            int it_max = 10000;
            /*
            Check the input arguments.
            */
            if(a <= 0.0)
            {
                MessageBox.Show("BETA_INC - Fatal error!\n  A <= 0.");
                return double.NaN;
            }
            if(b <= 0.0)
            {
                MessageBox.Show("BETA_INC - Fatal error!\n  B <= 0.");
                return double.NaN;
            }

            // An x outside (0, 1) returns the limit 0 or 1 without running the series.
            if(x <= 0.0)
            {
                value = 0.0;
                return value;
            }
            if(1.0 <= x)
            {
                value = 1.0;
                return value;
            }
            /*
            Change tail if necessary and determine S.
            */
            psq = a + b;

            // When x is above a/(a+b), the series runs on 1 - x with a and b swapped. indx records
            // this so the result is turned into 1 minus the sum at the end.
            if(a < (a + b) * x)
            {
                xx = 1.0 - x;
                cx = x;
                pp = b;
                qq = a;
                indx = true;
            }
            else
            {
                xx = x;
                cx = 1.0 - x;
                pp = a;
                qq = b;
                indx = false;
            }

            // Example with a = b = 1 and x = 0.25: the swap test 1 < 0.5 fails, ns = (int)2.5 = 2
            // and temp = 1 - 1 = 0. The first term is 0, so the loop stops with value 1, and the
            // scaling gives 0.25 / 1 = 0.25.
            term = 1.0;
            ai = 1.0;
            value = 1.0;
            // ns counts the terms left that use the factor qq - ai. rx is xx/cx while those terms
            // last and becomes plain xx once ns reaches 0.
            ns = (int)(qq + cx * (a + b));

            rx = xx / cx;
            temp = qq - ai;
            if(ns == 0)
            {
                rx = xx;
            }
            it = 0;

            for(;;)
            {
                it = it + 1;
                // If the series has not converged after it_max terms, a message box is shown and
                // NaN is returned.
                if(it_max < it)
                {
                    MessageBox.Show("BETA_INC - Fatal error!" +
                            "\nMaximum number of iterations exceeded!" +
                            "\nIT_MAX = " + it_max.ToString() ) ;
                    return double.NaN;
                }
                // Each term is the previous one times temp * rx / (pp + ai).
                term = term * temp * rx / (pp + ai);
                value = value + term;
                temp = Math.Abs(term);

                if(temp <= acu && temp <= acu * value)
                {
                    break;
                }

                ai = ai + 1.0;
                ns = ns - 1;

                if(0 <= ns)
                {
                    temp = qq - ai;
                    if(ns == 0)
                    {
                        rx = xx;
                    }
                }
                else
                {
                    // Once ns is negative, temp takes the current psq, which starts at a + b and
                    // grows by 1 per term.
                    temp = psq;
                    psq = psq + 1.0;
                }
            }
            /*
            Now compute the entire function.
            */
            value = value * Math.Exp(pp * Math.Log(xx)
                       + (qq - 1.0) * Math.Log(cx)) / (beta(a, b) * pp);

            // The sum has just been scaled by xx^pp * cx^(qq-1) / (B(a,b) * pp). For a swapped
            // tail it is now complemented.
            if(indx)
            {
                value = 1.0 - value ;
            }

            return value;
        }
        /// <summary>
        /// Bisects x over [0, 7000], starting at 3500, until the bracket is narrower than 1e-6.
        /// That takes 33 halvings, since 7000 / 2^33 ≈ 8.1e-7. The method returns the last midpoint
        /// tried.
        /// </summary>
        public double InvFcdf(double f, double a, double b)
        {
            double x = 0, x1, x2, f1;
            x1 = 0;
            x2 = 7000;
            while(x2 - x1 > 0.000001)
            {
                x = (x1 + x2) / 2;
                // For positive a and b, the argument b/(b + a*x) falls from 1 toward 0 as x grows,
                // so f1 falls from 1. If f1 is already below f, the answer lies to the left and
                // the upper bound moves down. Otherwise the lower bound moves up.
                f1 = beta_inc(b / 2, a / 2, b / (b + a*x));
                if(f1 < f)
                    x2 = x;
                else
                    x1 = x;
            }
            // An f above 1 drives x toward 0. An f below every f1 reachable in range, or a NaN f1
            // (which makes the comparison false), drives it toward 7000.
            return x;
        }
    }
}
