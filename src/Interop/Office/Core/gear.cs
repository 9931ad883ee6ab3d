/*
 * Holds the inputs of one cylindrical gear in public fields and derives its geometry and
 * tolerances through read-only properties that recompute on every read. Diameters and tooth
 * thicknesses are scaled by 1/1000 relative to m, while W, Hcn and the table lookups work on
 * unscaled values. Helper functions come from a lazily created aDeFine instance, and tables come
 * from aGmodGear. Each tolerance string takes a base value, grades it with T1, T2 or T3 through
 * TCalFromFive and rounds it with TGetRoundValue. Hcn and the tolerance strings share the m_temp
 * field as scratch space.
 */
using System;

namespace Interop.Office.Core
{
    class gear
    {
        private aDeFine  m_aDefine;
     
        /// <summary>
        /// Creates the aDeFine helper on first use and reuses it afterwards.
        /// </summary>
        private aDeFine  aDefine
        {
            get
            {
                if (m_aDefine == null)
                {
                    m_aDefine = new aDeFine();
                }
                return m_aDefine;
            }
        }
        /// <summary>
        /// The defaults describe a 17-tooth external gear with m of 2, no shift x and beta left at
        /// 0.
        /// </summary>
        internal float  z =17;
        internal double  m=2;
        internal double  x;
        internal bool  bOutGear=true ;
        internal bool  bDirRight= true ;
        internal double  hax= 1;
        internal double  beta;//螺旋角
        internal double  cx =0.25;
        internal double  Dy;
        internal double  pfp=0.38;

        internal void  CalPfp()
        {
            // With cx of 0.25 and alf of 20°, 0.25 / (1 − 0.34202) = 0.37995. Rounded to two
            // places this gives 0.38, the same as the default pfp.
            pfp = System.Math.Round(cx / (1 - System.Math.Sin(alf)), 2);
        }
        double  m_Du;
        internal double  Du
        {
            get
            {
                if (bOutGear == true )
                {
                    m_Du = 0;
                }
                else
                    // For an internal gear the result is recomputed from the current Df and Da on every read.
                    m_Du = 2 * Df - Da;
                return m_Du;
            }
            set
            {
                m_Du = value / 1000;
            }
        }
        internal double  Ha { set; get; } 
        internal double  Hf { set; get; } 
        internal double  Df;
        internal double  Rf
        {
            get
            {
                return Df / 2;
            }
        }
        internal double  Da;
        internal double  Ra
        {
            get
            {
                return Da / 2;
            }
        }
        /// <summary>
        /// Angles are held in radians, so 20° becomes 0.349066.
        /// </summary>
        internal double  alf= 20 * System.Math.PI / 180;
        internal double  alf_t
        {
            get
            {
                // Computes atan(tan(alf)/cos(beta)). With beta of 15°, 0.36397 / 0.96593 =
                // 0.37681, giving about 20.65°. With beta of 0 the result equals alf.
                if (alf != 0)
                    return System.Math.Atan((System.Math.Tan(alf) / System.Math.Cos(beta)));
                else
                    return 0;
            }
        }
        internal double  Dn
        {
            get
            {
                if (m > 0 && z > 0)
                {
                    // Divided by 1000, so m of 2, z of 17 and beta of 0 give 0.034. Dtw and Dy1
                    // multiply by 1000 to get 34 back. A non-positive m or z yields 0, which also
                    // zeroes Db and Rb.
                    return m * z / (System.Math.Cos(beta) * 1000);
                }
                return 0;
            }
        }
        
        internal double  Db
        {
            get
            {

                // Uses the same scale as Dn: 0.034 × cos 20° = 0.03195.
                return Dn * System.Math.Cos(alf_t);

            }
        }
        internal double  Rb
        {
            get
            {

                return Db / 2;
            }
        }
        internal double  H
        {
            get
            {

                return Ha + Hf;
            }
        }
        internal double  St
        {
            get
            {

                // Half of Pt plus the shift term 2x·tan(alf_t)·m/cos(beta), scaled by 1/1000. With
                // x of 0, m of 2 and beta of 0 the result is 0.0031416.
                return (System.Math.PI / 2 + 2 * x * System.Math.Tan(alf_t)) * m / System.Math.Cos(beta) / 1000;
            }
        }
        internal double  P
        {
            get
            {

                // Computes π·m/1000, which is 0.0062832 for m of 2. Pt and Ptb build on this
                // value.
                return System.Math.PI * m / 1000;
            }
        }
        internal double  Pt
        {
            get
            {

                return P / System.Math.Cos(beta);
            }
        }
        internal double  Ptb
        {
            get
            {

                return Pt * System.Math.Cos(alf_t);
            }
        }
        internal double  Stc
        {
            get
            {

                // Pt minus St on the same 1/1000 scale, so St + Stc always equals
                // m·π/cos(beta)/1000.
                return (m * System.Math.PI / System.Math.Cos(beta) - (System.Math.PI / 2 + 2 * x * System.Math.Tan(alf_t)) * m / System.Math.Cos(beta)) / 1000;
            }
        }
        internal double  Mt
        {
            get
            {

                return m / System.Math.Cos(beta);
            }
        }
        internal double  Aat
        {
            get
            {

                // Da must be on the same scale as Db and at least as large, because Acos of a
                // ratio above 1 gives NaN. The internal-gear branch of Hcn reads this value.
                return System.Math.Acos(Db / Da);
            }
        }

        internal double  Bb
        {
            get
            {

                // Computes asin(sin beta · cos alf). It is zero for beta of 0, which makes Zv
                // equal z.
                return System.Math.Asin(System.Math.Sin(beta) * System.Math.Cos(alf));
            }
        }
        internal double  Zv
        {
            get
            {

                // Rounded to three places. z of 17 with beta of 0 gives 17.
                return System.Math.Round((z / (System.Math.Pow(System.Math.Cos(Bb), 2) * System.Math.Cos(beta))), 3);
            }
        }
        private double  zw
        {
            get
            {

                // Equals z whenever alf_t equals alf, as it does with beta of 0. Both k and m_W1
                // use it.
                return z * aDefine.Inv(alf_t) / aDefine.Inv(alf);
            }
        }
        private double  m_W1
        {
            get
            {

                // Together with m_W2 this forms W before the multiplication by m. It reads k, so W
                // depends on the rounded count.
                return System.Math.Cos(alf) * (System.Math.PI * (k - 0.5) + zw * aDefine.Inv(alf));
            }
        }
        private double  m_W2
        {
            get
            {

                return 2 * x * System.Math.Sin(alf);
            }
        }
        internal byte  k
        {
            get
            {

                double a = System.Math.Pow(1 + 2 * x / zw, 2);
                double b = System.Math.Pow(System.Math.Cos(alf), 2);
                // The expression is rounded to the nearest integer and narrowed to a byte. Both
                // m_W1 and Fpk read it.
                return (byte)System.Math.Round(zw * (System.Math.Sqrt(a - b) / System.Math.Cos(alf) - 2 * x * System.Math.Tan(alf) / zw - aDefine.Inv(alf)) / System.Math.PI + 0.5);
            }
        }
        
        internal double  W
        {
            get
            {

                // Multiplied by m without the 1/1000 factor, unlike Dn or Sw, then rounded to
                // three places.
                return System.Math.Round((m_W1 + m_W2) * m, 3);
            }
        }
        internal double  Sw
        {
            get
            {

                if (bOutGear == true)
                    return (m * Zv * System.Math.Sin(System.Math.PI / (2 * Zv) + 2 * x * System.Math.Tan(alf) / Zv)) / 1000;
                else
                    return (m * Zv * System.Math.Sin(System.Math.PI / (2 * Zv) - 2 * x * System.Math.Tan(alf) / Zv)) / 1000;
            }
        }
        internal double  Sc
        {
            get
            {

                // Computes m(π·cos²alf/2 ± x·sin 2alf)/1000, + for an external gear. With m of 2, x of 0 and 20°, this
                // gives 2 × 1.38704 / 1000 = 0.002774.
                if (bOutGear == true)
                    return (m * (System.Math.PI * System.Math.Pow(System.Math.Cos(alf), 2) / 2 + x * System.Math.Sin(2 * alf))) / 1000;
                else
                    return (m * (System.Math.PI * System.Math.Pow(System.Math.Cos(alf), 2) / 2 - x * System.Math.Sin(2 * alf))) / 1000;
            }
        }
        /// <summary>
        /// Scratch value shared by Hcn and every tolerance string getter. It holds whatever the
        /// last of them computed.
        /// </summary>
        double m_temp;
        internal double  Hcn
        {
            get
            {

                // Ha is multiplied by 1000 to match m, so the result is unscaled.
                if (bOutGear == true)
                    return (Ha * 1000 - m * (System.Math.PI * System.Math.Sin(alf * 2) / 8 + x * System.Math.Pow(System.Math.Sin(alf), 2)));
                else
                {
                    // For internal gears, m_temp first holds an angle built from z, alf_t, Aat and
                    // x. It then becomes Da/2·(1 − cos of that angle), which is added to the
                    // result.
                    m_temp = System.Math.PI / (2 * z) - aDefine.Inv(alf_t) + aDefine.Inv(Aat) - 2 * x * System.Math.Tan(alf_t) / z;
                    m_temp = Da / 2 * (1 - System.Math.Cos(m_temp));
                    return (Ha * 1000 - m * (System.Math.PI * System.Math.Sin(alf * 2) / 8 - x * System.Math.Pow(System.Math.Sin(alf), 2)) + m_temp);
                }
            }
        }
        internal Object Ba
        {
            get
            {

                
                // Returned as a boxed double. With beta of 0, tan(beta) is 0, so the angle is 0.
                // The denominator is Dn minus a 1/1000-scaled term built from hax, x, beta and
                // alf.
                return (System.Math.Atan(m * z / (System.Math.Cos(beta) * 1000) * System.Math.Tan(beta) /(m * z / (System.Math.Cos(beta) * 1000) - 2 * m * (hax - x - System.Math.Pow(hax - x, 2) * System.Math.Pow(System.Math.Cos(beta), 3) / (z * System.Math.Pow(System.Math.Tan(alf), 2))) / 1000)));
            }
        }
        /// <summary>
        /// Cached value behind Dm. Amt and MD read this field directly, so Dm must be read or set
        /// first, or they use 0 or an older value.
        /// </summary>
        double m_dm;
        private double  Dy1
        {
            get
            {

                // Unscaled: Dn·1000 plus the shift 2mx, which is 34 + 0 for the default gear.
                return (Dn * 1000 + 2 * m * x);
            }
        }
        private double  Ayt
        {
            get
            {
                // With x of 0 the ratio is cos(alf_t), so Ayt equals alf_t.
                return (System.Math.Acos(Dn * 1000 * System.Math.Cos(alf_t) / Dy1));
            }
        }
        private double  Syt
        {
            get
            {
                // The two aDefine.Inv terms change sign between external and internal gears. Syt
                // feeds yyt, which in turn feeds Dm.
                if (bOutGear == true)
                    return (Dy1 * (m / System.Math.Cos(beta) * (System.Math.PI / 2 + 2 * System.Math.Tan(alf) * x) / (Dn * 1000) + aDefine.Inv(alf_t, false) - aDefine.Inv(Ayt)));
                return (Dy1 * (m / System.Math.Cos(beta) * (System.Math.PI / 2 + 2 * System.Math.Tan(alf) * x) / (Dn * 1000) - aDefine.Inv(alf_t, false) + aDefine.Inv(Ayt)));
            }
        }
        private double  yyt
        {
            get
            {

                // π/z minus the angle Syt/Dy1. Dm uses this value together with Ayt.
                return (System.Math.PI / z - Syt / Dy1);
            }
        }
        private double  Amt
        {
            get
            {
                if (bOutGear == true)
                {
                    // Passes a value through aDefine.Ainv that includes m_dm, so the cached value
                    // of Dm must be current.
                    return aDefine.Ainv(aDefine.Inv(alf_t) + m_dm / (m * z * System.Math.Cos(alf)) - System.Math.PI / (2 * z) + 2 * x * System.Math.Tan(alf) / z);
                }
                return aDefine.Ainv(aDefine.Inv(alf_t) - m_dm / (m * z * System.Math.Cos(alf)) + System.Math.PI / (2 * z) + 2 * x * System.Math.Tan(alf) / z);
            }
        }

        internal double  MD
        {
            get
            {
                if (bOutGear == true)
                {
                    // IEEERemainder(17, 2) is 1, so 17 teeth take the odd branch with its extra
                    // factor cos(π/34) = 0.99573. Eighteen teeth give 0 and use the even formula.
                    if (System.Math.IEEERemainder(z, 2) == 0)
                        return (Mt * z * System.Math.Cos(alf_t) / System.Math.Cos(Amt) + m_dm);
                    return (Mt * z * System.Math.Cos(alf_t) / System.Math.Cos(Amt) * System.Math.Cos(System.Math.PI / (2 * z)) + m_dm);
                }
                else
                {
                    if (System.Math.IEEERemainder(z, 2) == 0)
                        return (Mt * z * System.Math.Cos(alf_t) / System.Math.Cos(Amt) - m_dm);
                    return (Mt * z * System.Math.Cos(alf_t) / System.Math.Cos(Amt) * System.Math.Cos(System.Math.PI / (2 * z)) - m_dm);
                }
            }
        }
        /// <summary>
        /// While this is true, each read of Dm recomputes m_dm. Set it to false to keep a value
        /// assigned through the setter.
        /// </summary>
        internal bool m_bReCalDm = true;
        internal double  Dm
        {
            get
            {

                if (m_bReCalDm == true)
                {
                    // The computed value is passed with the aGmodGear.Dmb table to GetArr, and the
                    // returned value becomes m_dm. Internal gears use Ayt − yyt in the cosine
                    // instead of Ayt + yyt.
                    if (bOutGear == true)
                        m_dm = aDefine.GetArr(aGmodGear.Dmb, Dy1 * System.Math.Sin(yyt) * System.Math.Cos(Bb) / System.Math.Cos(Ayt + yyt));
                    else
                        m_dm = aDefine.GetArr(aGmodGear.Dmb, Dy1 * System.Math.Sin(yyt) * System.Math.Cos(Bb) / System.Math.Cos(Ayt - yyt));
                }
                return m_dm;
            }
            set
            {
                m_dm = value;
            }
        }

        internal double  Width = 0.03;
        internal double  iWidth = 0.3;
        private string sJmin = "L",
         sJmax = "F";
        internal string  Jmin
        {
            get
            {
                return sJmin;
            }
            set
            {
                sJmin = value;
            }
        }
        internal string  Jmax
        {
            get
            {
                return sJmax;
            }
            set
            {
                sJmax = value;
            }
        }
        /// <summary>
        /// Maps a letter to a short: C gives 1, D gives 0, and the values then fall from −2 down to
        /// −50 for S. Any other string, including null, gives 1 through szRtn. The default Jmin of
        /// L gives −16 and the default Jmax of F gives −4.
        /// </summary>
        private short J(string Value) 
        {
            short szRtn = 1;
            switch (Value)
            {
                case "C":
                    return 1;
                case "D":
                    return 0;
                case "E":
                    return -2;
                case "F":
                    return -4;
                case "G":
                    return -6;
                case "H":
                    return -8;
                case "J":
                    return -10;
                case "K":
                    return -12;
                case "L":
                    return -16;
                case "M":
                    return -20;
                case "N":
                    return -25;
                case "P":
                    return -32;
                case "R":
                    return -40;
                case "S":
                    szRtn = -50;
                    break;

            }
            return szRtn;
        }
        private double  Dtw
        {
            get
            {

                // The table lookups take unscaled inputs. Dtw uses Dn·1000 (34 for the default
                // gear), Mtw uses m itself and Btw uses Width·1000 (30 for the default 0.03).
                return aDefine.TGetFromArr(aGmodGear.Dtb, Dn * 1000);
            }
        }
        private double  Mtw
        {
            get
            {

                return aDefine.TGetFromArr(aGmodGear.Mtb, m);
            }
        }
        private double  Btw
        {
            get
            {

                return aDefine.TGetFromArr(aGmodGear.Btb, Width * 1000);
            }
        }
        private double  Fpt
        {
            get
            {

                // Base values such as this one do not depend on the grade. The getters prefixed
                // with s turn them into graded, rounded figures.
                return 0.3 * (Mtw + 0.4 * System.Math.Sqrt(Dtw)) + 4f;
            }
        }
        /// <summary>
        /// Grades passed to TCalFromFive. T1 is used for fiw, ffa, fha, Ffb, Fr, fiww and Fwwi. T2
        /// is used for Fpt, Fpk, Fp and Fa. T3 is used for Fb, fx and fy.
        /// </summary>
        internal short  T1 = 7;
        internal short  T2 = 7;
        internal short  T3 = 7;
        internal string  sFpt
        {
            get
            {

                m_temp = aDefine.TCalFromFive(Fpt, T2);
                m_temp = aDefine.TGetRoundValue(m_temp);
                // Shown with a ± prefix, as are sFpk, sfha and sfHb. The other strings return the
                // bare number.
                return "±" + m_temp.ToString();
            }
        }
        private double  Fpk
        {
            get
            {
                // k − 1 is computed as an int. A k of 0 makes the root argument negative and gives
                // NaN, so k must be at least 1.
                return Fpt + 1.6 * System.Math.Sqrt(((k - 1) * Mtw));
            }
        }
        internal string  sFpk
        {
            get
            {


                m_temp = aDefine.TCalFromFive(Fpk, T2);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return "±" + m_temp.ToString();
            }
        }
        private double  Fp
        {
            get
            {

                return 0.3 * Mtw + 1.25 * System.Math.Sqrt(Dtw) + 7;
            }
        }
        internal string  sFp
        {
            get
            {

                m_temp = aDefine.TCalFromFive(Fp, T2);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  Fa
        {
            get
            {

                return 3.2 * System.Math.Sqrt(Mtw) + 0.22 * System.Math.Sqrt(Dtw) + 0.7;
            }
        }
        internal string  sFa
        {
            get
            {

                m_temp = aDefine.TCalFromFive(Fa, T2);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  Fb
        {
            get
            {

                return 0.1 * System.Math.Sqrt(Dtw) + 0.63 * System.Math.Sqrt(Btw) + 4.2;
            }
        }
        internal string  sFb
        {
            get
            {

                m_temp = aDefine.TCalFromFive(Fb, T3);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  Kt
        {
            get
            {

                // Er of 4 or more gives 0.4. Below that the result is 0.2(Er + 4)/Er, so Er of 2
                // gives 0.6. Er of 0 divides by zero and yields infinity.
                if (Er >= 4) return 0.4; else return 0.2 * (Er + 4) / Er;
            }
        }
        internal double  Er;
        private double  fiw
        {
            get
            {

                return Kt * (4.3 + Fpt + Fa);
            }
        }
        internal string  sfiw
        {
            get
            {

                m_temp = aDefine.TCalFromFive(fiw, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  Fi
        {
            get
            {

                return Fp + fiw;
            }
        }
        private double  ffa
        {
            get
            {

                return 2.5 * System.Math.Sqrt(Mtw) + 0.17 * System.Math.Sqrt(Dtw) + 0.5;
            }
        }
        internal string  sffa
        {
            get
            {

                m_temp = aDefine.TCalFromFive(ffa, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  fha
        {
            get
            {

                return 2 * System.Math.Sqrt(Mtw) + 0.14 * System.Math.Sqrt(Dtw) + 0.5;
            }
        }
        internal string  sfha
        {
            get
            {

                m_temp = aDefine.TCalFromFive(fha, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return ("±" + m_temp);
            }
        }
        private double  Ffb
        {
            get
            {

                return 0.07 * System.Math.Sqrt(Dtw) + 0.45 * System.Math.Sqrt(Btw) + 3;
            }
        }
        internal string  sffb
        {
            get
            {

                m_temp = aDefine.TCalFromFive(Ffb, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        internal string  sfHb
        {
            get
            {

                // Uses the same base Ffb and grade T1 as sffb, only with a ± prefix.
                m_temp = aDefine.TCalFromFive(Ffb, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return "±" + m_temp;
            }
        }
        private double  Fr
        {
            get
            {

                // Takes 0.8 of Fp and is graded with T1 in sFr, while sFp grades Fp with T2.
                return (0.8 * Fp);
            }
        }
        internal string  sFr
        {
            get
            {

                m_temp = aDefine.TCalFromFive(Fr, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  fiww
        {
            get
            {
                return (2.96 * Mtw + 0.01 * System.Math.Sqrt(Dtw) + 0.8);
            }
        }
        internal string  sfiww
        {
            get
            {
                m_temp = aDefine.TCalFromFive(fiww, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  Fwwi
        {
            get
            {

                return (3.2 * Mtw + 1.01 * System.Math.Sqrt(Dtw) + 6.4);
            }
        }
        internal string  sFwwi
        {
            get
            {
                m_temp = aDefine.TCalFromFive(Fwwi, T1);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return m_temp.ToString();
            }
        }
        private double  fx
        {
            get
            {
                // fx equals Fb, and fy is half of Fb; both are graded with T3.
                return Fb;
            }
        }
        internal double  sfx
        {
            get
            {
                m_temp = aDefine.TCalFromFive(fx, T3);
                m_temp = aDefine.TGetRoundValue(m_temp);
                // Narrowed to float precision, then returned as a double.
                return Convert.ToSingle(m_temp);
            }
        }
        private double  fy
        {
            get
            {
                return Fb / 2;
            }
        }
        internal double  sfy
        {
            get
            {
                m_temp = aDefine.TCalFromFive(fy, T3);
                m_temp = aDefine.TGetRoundValue(m_temp);
                return Convert.ToSingle(m_temp);
            }
        }
    }
}
