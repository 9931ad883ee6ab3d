/*
 * Models a pair of spur or helical gears, G1 and G2, in external or internal mesh, and computes
 * their geometry, loads and strength-check results. Most settable properties write through to both
 * gear objects, while read-only properties recompute diameters, heights, contact ratios and rating
 * factors on every read. CalLoad fills in whichever of power, torque or speed is missing. CalT
 * chooses module, tooth counts, profile shifts or centre distance according to CalType, stores the
 * derived geometry into G1 and G2, and finally calls CalStrength. CalStrength obtains form factors
 * from CalYf1 and CalYf2 and contact safety from CalSH before setting Pass. The strength step
 * reads Mk1, N1 and N2 through Ft, v and the life factors, so the load values need to be in place
 * before CalT runs.
 */
using System;
using System.Linq;

namespace Interop.Office.Core
{
    /// <summary>
    /// All inputs and results live in mutable fields. Type, which is G2.bOutGear, chooses between
    /// formulas built on Z1 + Z2 when it is true and formulas built on Z2 − Z1, the internal-gear
    /// case, when it is false, and nearly every derived property branches on it.
    /// </summary>
    class Transmission
    {
        /// <summary>
        /// Backing store for aDefine, created on first read and then reused by every involute
        /// calculation.
        /// </summary>
        private aDeFine m_aDefine;
        /// <summary>
        /// Z1, X1, B1 and Hf1 read G1, the small gear according to Z1's summary, and the matching
        /// 2-suffixed members read G2. Many setters write the same value into both objects.
        /// </summary>
        internal gear G1 = new gear();
        internal gear G2 = new gear();
        /// <summary>
        /// CalT overwrites this flag: it is true only when Type is false and |Z2 − Z1| &lt; 8.
        /// While it is true, Ha1 and the external branch of Ha2 leave out the Dy term.
        /// </summary>
        internal bool bPlanet = false;
        /// <summary>
        /// Target ratio. CalT uses it to turn Aw into tooth counts, CalX cases 2 and 3 use it to
        /// split X, and iDe measures how far ia strays from it.
        /// </summary>
        internal double i = 2;
        /// <summary>
        /// Centre distance, on the same scale as Ag. It is an input to CalT cases 1 and 2, an
        /// output of case 3, and is rounded to 4 places at the end of every CalT call.
        /// </summary>
        internal double Aw = 63;
        /// <summary>
        /// Chooses the CalT branch: 1 picks the module from a table and the teeth from Aw, 2 keeps
        /// the given module, 3 derives Aw from the shifts, and 4 goes straight to the common tail.
        /// </summary>
        internal byte CalType = 3;
        /// <summary>
        /// When true, CalT cases 1 and 2 derive the total shift X from Aw and pass it to CalX to
        /// split.
        /// </summary>
        internal bool b_XorB = true;
        internal bool b_WorU = true;
        /// <summary>
        /// Chooses the rule CalX uses to split X or rebuild it.
        /// </summary>
        internal byte xType = 1;
        /// <summary>
        /// Chooses which of P1, Mk1 and N1 CalLoad computes from the other two.
        /// </summary>
        internal byte LoadType = 1;
        internal double P1 = 1;
        /// <summary>
        /// Backing for E; its default of 0.97 scales P1 into P2.
        /// </summary>
        private float m_E = 0.97f;
        internal double N1 = 1000;
        internal string Dd = "L";
        internal string Du = "F";
        /// <summary>
        /// Cons and ConsFace choose formula variants in Khb, and ConsFace also chooses the branch
        /// in Kha.
        /// </summary>
        internal short Cons = 1;
        internal short ConsFace = 1;
        internal double Ka = 1;
        /// <summary>
        /// Multiplied by 60 and by N1 or N2 to give the cycle count Ne in the life factors.
        /// </summary>
        internal double Life = 10000;
        internal double Zr = 1;
        internal double ZrId = 3;
        internal double Yr1 = 1;
        internal double Yr2 = 1;
        internal double Yd1 = 1;
        internal double Yd2 = 1;
        internal double Zx1 = 1;
        internal double Zx2 = 1;
        internal double Zw1 = 1;
        internal double Zw2 = 1;
        /// <summary>
        /// The float literal is widened to double, so the stored value is 0.4000000059604645 rather
        /// than exactly 0.4. It is the divisor under the square root in CalStrength's Ysg formulas.
        /// </summary>
        internal double Ysg1Rg = 0.4f;
        internal double Ysg2Rg = 0.4f;
        internal double Yx1 = 1;
        internal double Yx2 = 1;
        internal double Ynt1 = 1;
        internal double Ynt2 = 1;
        /// <summary>
        /// Total shift coefficient: X1 + X2 for external pairs and X2 − X1 for internal ones,
        /// following CalX's xType 1 rule.
        /// </summary>
        internal double X;
        /// <summary>
        /// Set by CalLoad to P1·E and stored as a float.
        /// </summary>
        internal float P2;
        internal double N2;
        /// <summary>
        /// Pinion torque. CalLoad computes it for LoadType 1 and reads it for types 2 and 3; Ft is
        /// derived from it.
        /// </summary>
        internal double Mk1;
        internal double Mk2;
        /// <summary>
        /// When true, Khb uses the set of formulas with smaller constants.
        /// </summary>
        internal bool ConsMade;
        internal short KaFlag;
        internal short KaValue;
        /// <summary>
        /// Set by CalStrength from the accuracy grade Qv and the speed v; kFv receives the same
        /// value.
        /// </summary>
        internal double Kv;
        internal double kFv;
        /// <summary>
        /// Safety ratios. CalSH sets the Sh pair and CalStrength sets the Sf pair; Pass needs both
        /// Sh ≥ 0.85 and both Sf ≥ 1.
        /// </summary>
        internal double Sh1;
        internal double Sh2;
        internal double Sf1;
        internal double Sf2;
        internal bool Pass;
        internal double Yb;
        internal double Ys1;
        internal double Ys2;
        /// <summary>
        /// Read under the square root of CalStrength's Ysg formulas and never assigned by this
        /// class.
        /// </summary>
        internal double Ysg1Tg;
        internal double Ysg2Tg;
        internal double Ysg1;
        internal double Ysg2;
        internal double Yeps;
        internal double Yf1;
        internal double Yfa1;
        internal double Yfa2;
        /// <summary>
        /// La, qs and L are written by CalYf1 and CalYf2 and read only by CalStrength when it forms
        /// Ys1, Ys2, Ysa1 and Ysa2.
        /// </summary>
        private double La1;
        private double La2;
        internal double Yf2;
        private double qs1;
        private double qs2;
        private double L1;
        private double L2;
        internal double Z1_true;
        internal double Z2_true;
        internal double data1;
        internal double data2;
        /// <summary>
        /// 设计类
        /// </summary>
        internal aDeFine aDefine
        {
            get
            {
                // Lazy creation, so every later read returns the same instance.
                if (m_aDefine == null)
                {
                    m_aDefine = new aDeFine();
                }
                return m_aDefine;
            }
        }
        /// <summary>
        /// 压力角°换算
        /// </summary>
        internal double A
        {
            // Stored in radians on G1.alf; the setter converts degrees and writes both gears, so
            // 20 becomes 0.349066 rad.
            get { return G1.alf * 180 / Math.PI; }
            set
            {
                G1.alf = G2.alf = value * Math.PI / 180;
            }
        }
        /// <summary>
        /// 螺旋角°换算
        /// </summary>
        internal double B
        {
            // Same degree-to-radian conversion for the helix angle. Kha, Zb, Zeps and Yb treat B
            // == 0 as spur and B > 0 as helical.
            get { return G1.beta * 180 / Math.PI; }
            set
            {
                G1.beta = G2.beta = value * Math.PI / 180;
            }
        }
        /// <summary>
        /// 齿轮旋转方向
        /// </summary>
        internal bool Dir
        {
            get
            {
                return G1.bDirRight;
            }
            set
            {
                // The setter reads Type at the moment of assignment, so Type must be set first: an
                // external pair gets opposite hands and an internal pair the same hand.
                G1.bDirRight = value;
                if (!Type)
                    G2.bDirRight = value;
                else
                    G2.bDirRight = !value;
            }
        }
        /// <summary>
        /// 内/外齿轮类型
        /// </summary>
        internal bool Type
        {
            get
            {
                return (G2.bOutGear);
            }
            set
            {
                // Only the flag changes here. Dir is not re-evaluated, and neither are G2.pfp or
                // the derived values.
                G2.bOutGear = value;
            }
        }
        /// <summary>
        /// 齿顶高系数
        /// </summary>
        internal double Hc
        {
            get
            {
                return G1.hax;
            }
            set
            {
                // A zero value is ignored and the previous value kept; Pfp, C, M, Z1, Z2, B1 and
                // B2 follow the same rule.
                if (value != 0)
                    G1.hax = G2.hax = value;
            }
        }
        /// <summary>
        /// 根据齿轮类型及齿条类型计算
        /// </summary>
        internal double Pfp
        {
            // The getter rounds to 6 places. The setter copies the value to G2 only when Type is
            // true, so an internal G2 keeps its own pfp.
            get { return Math.Round((G1.pfp), 6); }
            set
            {
                if (value != 0)
                {
                    G1.pfp = value;
                    if (Type)
                        G2.pfp = value;
                }
            }
        }
        /// <summary>
        /// Added to Hc in Hf1, Hf2 and m_ha0.
        /// </summary>
        internal double C
        {
            get { return G1.cx; }
            set
            {
                if (value != 0)
                    G1.cx = G2.cx = value;
            }
        }
        /// <summary>
        /// 齿轮模数
        /// </summary>
        internal double M
        {
            get
            {
                return G1.m;
            }
            set
            {
                // Both gears always share one module, and every height formula multiplies by it.
                if (value != 0)
                {
                    G1.m = value;
                    G2.m = value;
                }
            }
        }
        /// <summary>
        /// 指小齿轮齿数
        /// </summary>
        internal double Z1
        {
            get
            {
                return G1.z;
            }
            set
            {
                if (value != 0)
                {
                    // Math.Round rounds ties to even, so 20.5 becomes 20 and 21.5 becomes 22; the
                    // result is stored as a float.
                    G1.z = (float)Math.Round(value);
                }
            }
        }
        /// <summary>
        /// 指大齿轮齿数
        /// </summary>
        internal double Z2
        {
            get
            {
                return G2.z;
            }
            set
            {
                // Same rounding as Z1, so CalT's Z2 = Z1·i becomes a whole number even when i is
                // not.
                if (value != 0)
                    G2.z = (float)Math.Round(value);
            }
        }
        internal double ia
        {
            get
            {
                // Actual ratio rounded to 4 places; for example 42/21 gives 2.
                return Math.Round((Z2) / (Z1), 4);
            }
        }
        internal double iDe
        {
            get
            {
                // Percentage deviation from the target: Z1 = 20, Z2 = 41 and i = 2 give ia 2.05
                // and iDe 2.5.
                return Math.Round((ia - i) * 100 / i, 4);
            }
        }
        /// <summary>
        /// mm
        /// </summary>
        internal double B1
        {
            get
            {
                // Width is stored divided by 1000, and B1 multiplies it back, so a Width of 0.02
                // reads as 20.
                return G1.Width * 1000;
            }
            set
            {
                if (value != 0)
                    G1.Width = value / 1000;
            }
        }
        /// <summary>
        /// mm
        /// </summary>
        internal double B2
        {
            get
            {
                return G2.Width * 1000;
            }
            set
            {
                if (value != 0)
                    G2.Width = value / 1000;
            }
        }
        /// <summary>
        /// 取b1、b2较小值，bw
        /// </summary>
        internal double Bw
        {
            get
            {
                // Face width used in every load, contact-ratio and safety formula, taken as the
                // smaller of the two gears.
                return Math.Min(B1, B2);
            }
        }
        internal double Fd1
        {
            get
            {
                // Width-to-diameter ratio with Dn brought to B1's scale: Bw 20 and Dn 0.04 give
                // 20/40 = 0.5.
                return Math.Round((Bw) / (G1.Dn * 1000), 4);
            }
        }
        internal double Fd2
        {
            get
            {
                return Math.Round((Bw) / (G2.Dn * 1000), 4);
            }
        }

        internal double Awt
        {
            get
            {
                double result = 0;
                // Any exception from the involute helpers is swallowed and the property returns 0,
                // which Fn then treats as an angle whose cosine is 1.
                try
                {
                    if (Type)
                    {
                        // External mesh: solves inv αw = 2·X·tan α/(Z1 + Z2) + inv α through
                        // aDefine.Ainv, using the two-argument Inv overload and the total shift X.
                        result = aDefine.Ainv((2 * (X * Math.Tan(G1.alf))) / (Z1 + Z2) + aDefine.Inv(G1.alf, false));
                    }
                    else
                    {
                        // Internal mesh: uses X2 − X1 and Z2 − Z1 in place of X and the tooth sum.
                        result = aDefine.Ainv((2 * (X2 - X1) * Math.Tan(G1.alf)) / (Z2 - Z1) + aDefine.Inv(G1.alf, false));
                    }
                }
                catch
                { }
                return result;
            }
        }

        internal double Atw
        {
            get
            {
                double result = 0;
                // Same inversion as Awt but based on the transverse angle G1.alf_t and the
                // one-argument Inv. Fr, Zh, Da2 and CalT case 3 read it, and failures return 0.
                try
                {
                    if (Type)
                    {
                        result = aDefine.Ainv(2 * X * Math.Tan(G1.alf) / (Z1 + Z2) + aDefine.Inv(G1.alf_t));
                    }
                    else
                    {
                        result = aDefine.Ainv((2 * (X2 - X1) * Math.Tan(G1.alf)) / (Z2 - Z1) + aDefine.Inv(G1.alf_t));
                    }
                }
                catch
                { }
                return result;
            }
        }
        /// <summary>
        /// 端面啮合角（参考圆分度圆）
        /// </summary>
        internal double at
        {
            get
            {
                // From cos(at) = Ag·cos αt/Aw: with Aw equal to Ag, at equals αt. A ratio above 1
                // makes Math.Acos return NaN, which then spreads into Ea.
                return Math.Acos(Ag * Math.Cos(G1.alf_t) / Aw);
            }
        }
        internal double Bb
        {
            get
            {
                double rr = 0;
                try
                {
                    // Narrowed to float precision. On any exception the message is sent to
                    // StringOperate.Alert and 0 is returned.
                    rr = Convert.ToSingle(G1.Bb);
                }
                catch (Exception ex)
                {
                    StringOperate.Alert(ex.Message);
                }
                return rr;
            }
        }
        /// <summary>
        /// 标准中心距
        /// </summary>
        internal double Ag
        {
            get
            {
                // Diameters are multiplied by 1000, the same scaling B1 applies to Width, so the
                // result is on Aw's scale: Dn 0.042 and 0.084 give 63 external or 21 internal.
                if (Type)
                    return (G1.Dn + G2.Dn) * 1000 / 2;
                else
                    return (G2.Dn - G1.Dn) * 1000 / 2;
            }
        }
        /// <summary>
        /// 大小齿轮齿根高
        /// </summary>
        internal double Hf1
        {
            get
            {
                // The result is divided by 1000 to land on Dn's scale: Hc 1, C 0.25, X1 0 and M 2
                // give 0.0025, which Df1 subtracts twice from G1.Dn.
                return ((Hc + C - X1) * M) / 1000;
            }
        }
        internal double Hf2
        {
            get
            {
                // For an internal gear the shift enters with a plus sign, and Df2 adds the height
                // because that root circle lies outside the reference circle.
                if (Type)
                    return ((Hc + C - X2) * M) / 1000;
                else
                    return ((Hc + C + X2) * M) / 1000;
            }
        }
        /// <summary>
        /// 大小齿轮齿根圆直径
        /// </summary>
        internal double Df1
        {
            get { return (G1.Dn - 2 * Hf1); }
        }
        internal double Df2
        {
            get
            {
                if (Type)
                    return G2.Dn - 2 * Hf2;
                else
                    return G2.Dn + 2 * Hf2;
            }
        }
        /// <summary>
        /// 大小齿轮重合度
        /// </summary>
        internal double Ea
        {
            get
            {
                // Transverse contact ratio from the tip angles Aat and the operating angle at; in
                // internal mesh the Z2 term is subtracted.
                if (Type)
                    return (Z1 * (Math.Tan(G1.Aat) - Math.Tan(at)) + Z2 * (Math.Tan(G2.Aat) - Math.Tan(at))) / (2 * Math.PI);
                else
                    return (Z1 * (Math.Tan(G1.Aat) - Math.Tan(at)) - Z2 * (Math.Tan(G2.Aat) - Math.Tan(at))) / (2 * Math.PI);
            }
        }
        internal double Eb
        {
            get
            {
                // Overlap ratio: Bw 20, β 15° and M 2 give 20·0.2588/(π·2) ≈ 0.824, and a spur
                // gear gives 0.
                return (Bw * Math.Sin(G1.beta)) / (Math.PI * M);
            }
        }
        internal double Er
        {
            get
            {
                // Total contact ratio, which CalT copies into both gears.
                return Ea + Eb;
            }
        }
        /// <summary>
        /// 大小齿轮节圆(相啮合齿轮节圆相等）
        /// </summary>
        internal double Dw1
        {
            get
            {
                // Pitch diameters split Aw in tooth proportion: Aw 63, Z1 21 and Z2 42 give 42 and
                // 84, while internal Aw 21 gives Dw1 = 2·21·21/21 = 42.
                if (Type)
                    return 2 * Aw * Z1 / (Z2 + Z1);
                else
                    return 2 * Aw * Z1 / (Z2 - Z1);
            }
        }
        internal double Dw2
        {
            get
            {
                if (Type)
                    return 2 * Aw * Z2 / (Z2 + Z1);
                else
                    return 2 * Aw * Z2 / (Z2 - Z1);
            }
        }
        /// <summary>
        /// 大小齿轮齿顶圆
        /// </summary>
        internal double Da1
        {
            get
            {
                // Ha1 is on the M scale, so dividing by 1000 puts it on Dn's scale before it is
                // added.
                return (G1.Dn) + 2 * Ha1 / 1000;
            }
        }
        internal double Da2
        {
            get
            {
                if (Type)
                    return G2.Dn + 2 * Ha2 / 1000;
                else
                {
                    // Fixed at zero, so e2 reduces to 2·Aw/1000·sin(Atw).
                    double me2 = 0;
                    double e2 = 2 * Aw / 1000 * Math.Sin(Atw) + 2 * me2;
                    // An internal gear's tip diameter is the larger of a base-circle bound, √(Db²
                    // + e2²), and Dn − 2·Ha2/1000, because its teeth point inward.
                    return Math.Max(Math.Sqrt(G2.Db * G2.Db + e2 * e2), (G2.Dn - 2 * Ha2 / 1000));
                }
            }
        }
        /// <summary>
        /// 大小齿轮齿顶高
        /// 内外齿计算形式不同
        /// 内外齿干涉，一般对内齿齿顶修缘
        /// </summary>
        internal double Ha1
        {
            get
            {
                if (Type)
                {
                    // Planet-style internal pairs skip the Dy correction. Otherwise an external
                    // pinion's addendum is reduced by Dy, while in an internal pair it is
                    // increased by Dy.
                    if (bPlanet)
                    {
                        return (Hc + X1) * M;
                    }
                    else
                    {
                        return (Hc + X1 - Dy) * M;
                    }
                }
                else
                {
                    if (bPlanet)
                    {
                        return (Hc + X1) * M;
                    }
                    else
                    {
                        return (Hc + X1 + Dy) * M;
                    }
                }
            }
        }
        internal double Ha2
        {
            get
            {
                // An internal gear's addendum uses −X2 plus Dy and ignores bPlanet; an external G2
                // follows the same rules as Ha1.
                if (!Type)
                {
                    return (Hc - X2 + Dy) * M;
                }
                else
                {
                    if (bPlanet)
                    {
                        return (Hc + X2) * M;
                    }
                    else
                    {
                        return (Hc + X2 - Dy) * M;
                    }
                }
            }
        }
        /// <summary>
        /// Scratch operating angle shared by yn and CalT; each read of yn on an internal pair
        /// overwrites it.
        /// </summary>
        double m_Atw;
        /// <summary>
        /// 径向变位系数和
        /// </summary>
        internal double Dy
        {
            get
            {
                // Shift sum minus yn. With external X1 + X2 = 0.5 and yn = 0.5, Dy is 0 and no
                // addendum is lost.
                if (Type)
                    return X2 + X1 - yn;
                else
                    return X2 - X1 - yn;
            }
        }

        double yn
        {
            get
            {
                if (Type)
                {
                    // External: the centre-distance change in modules, so Aw 63, Ag 62 and M 2
                    // give 0.5.
                    return (Aw - Ag) / M;
                }
                else
                {
                    // Internal: recomputes the operating angle from the current shifts, stores it
                    // in m_Atw as a side effect, and scales the result by 1/(2·cos β).
                    m_Atw = aDefine.Ainv(2 * (X2 - X1) * Math.Tan(G1.alf) / (Z2 - Z1) + aDefine.Inv(G1.alf_t));
                    return (Z2 - Z1) * (Math.Cos(G1.alf_t) / Math.Cos(m_Atw) - 1) / (2 * Math.Cos(G1.beta));
                }
            }
        }
        /// <summary>
        /// 第二计算
        /// </summary>
        internal void CalT()
        {
            // Each case sets some subset of M, Z1, Z2, X and Aw. The shared tail below then stores
            // the derived geometry and runs the strength check.
            switch (CalType)
            {
                case 1: //按中心距
                    {
                        if (Type)
                        {
                            // aDefine.GetArr receives the module table aGmodGear.Mw and an
                            // estimate built from Aw, β and i. The value it returns passes through
                            // the M setter, which ignores 0.
                            M = aDefine.GetArr(aGmodGear.Mw, (2 * Aw * Math.Cos(G1.beta)) / (43 + 14 * i));
                        }
                        else
                        {
                            M = aDefine.GetArr(aGmodGear.Mw, (2 * Aw * Math.Cos(G1.beta)) / (25 * (i - 1)));
                        }
                        if (Type)
                        {
                            // Aw 63, M 2 and i 2 give Z1 = 126/6 = 21 and Z2 = 42. The Z1 setter
                            // has already rounded Z1 before Z2 is computed from it.
                            Z1 = 2 * Aw / (M * (i + 1));
                            Z2 = Z1 * i;
                        }
                        else
                        {
                            Z1 = 2 * Aw / (M * (i - 1));
                            Z2 = Z1 * i;
                        }
                        if (b_XorB)
                        {
                            // cos αw = M·(tooth sum or difference)·cos αt/(2·Aw·cos β). If Aw is
                            // too small the ratio exceeds 1 and the angle is NaN.
                            m_Atw = Math.Acos(M * (Type ? Z1 + Z2 : Z2 - Z1) * Math.Cos(G1.alf_t) / (2 * Aw * Math.Cos(G1.beta)));
                            if (Type)
                            {
                                // Inverts the involute relation to get the total shift that makes
                                // the pair fit Aw. The external result is rounded to 4 places; the
                                // internal one is left unrounded.
                                X = (aDefine.Inv(m_Atw) - aDefine.Inv(G1.alf_t)) * (Z1 + Z2) / (2 * Math.Tan(G1.alf));
                                X = Math.Round(X, 4);
                            }
                            else
                            {
                                X = (aDefine.Inv(m_Atw) - aDefine.Inv(G1.alf_t)) * (Z2 - Z1) / (2 * Math.Tan(G1.alf));
                            }
                            // Called with bx2 false, so under xType 1 X1 is kept and X2 is derived
                            // from X.
                            CalX();
                        }
                    }
                    break;
                case 2://按模数
                    {
                        if (Type)
                        {
                            // Same steps as case 1, except the module already in M is kept instead
                            // of being picked from the table.
                            Z1 = 2 * Aw / (M * (i + 1));
                            Z2 = Z1 * i;

                        }
                        else
                        {
                            Z1 = 2 * Aw / (M * (i - 1));
                            Z2 = Z1 * i;
                        }
                        if (b_XorB)
                        {
                            m_Atw = Math.Acos(M * (Type ? Z1 + Z2 : Z2 - Z1) * Math.Cos(G1.alf_t) / (2 * Aw * Math.Cos(G1.beta)));
                            if (Type)
                            {
                                X = (aDefine.Inv(m_Atw) - aDefine.Inv(G1.alf_t)) * (Z1 + Z2) / (2 * Math.Tan(G1.alf));
                                X = Math.Round(X, 4);
                            }
                            else
                            {
                                X = (aDefine.Inv(m_Atw) - aDefine.Inv(G1.alf_t)) * (Z2 - Z1) / (2 * Math.Tan(G1.alf));
                            }
                            CalX();
                        }
                    }
                    break;
                case 3:
                    {
                        if (Type)
                        {
                            // Centre distance that follows from the current shifts, through Atw.
                            Aw = Ag * Math.Cos(G1.alf_t) / Math.Cos(Atw);
                        }
                        else
                        {
                            // The local yn declared below hides the yn property inside this block;
                            // m_Atw is refreshed first from X2 − X1.
                            m_Atw = aDefine.Ainv(2 * (X2 - X1) * Math.Tan(G1.alf) / (Z2 - Z1) + aDefine.Inv(G1.alf_t));
                            double yn = (Z2 - Z1) * (Math.Cos(G1.alf_t) / Math.Cos(m_Atw) - 1) / 2;
                            // Aw is the half tooth difference plus yn, in modules, divided by cos
                            // β.
                            Aw = M * ((Z2 - Z1) / 2 + yn) / Math.Cos(G1.beta);
                        }
                    }
                    break;
                case 4://已知p环长
                    // Leaves Aw and the teeth unchanged; the common tail below still runs.
                    break;
            }
            // Rounding here means yn, Dy and Ha below see the rounded centre distance.
            Aw = Math.Round(Aw, 4);
            // bPlanet must be decided before Ha1 and Ha2 are read in the lines that follow.
            if (Math.Abs(Z2 - Z1) < 8 && !Type)
            {
                bPlanet = true;
            }
            else
            {
                bPlanet = false;
            }
            // Heights are stored on Dn's scale: Ha is divided by 1000 here, while Hf is already on
            // that scale.
            G1.Dy = G2.Dy = Dy;
            G1.Ha = Ha1 / 1000;
            G2.Ha = Ha2 / 1000;
            G1.Hf = Hf1;
            G2.Hf = Hf2;
            G1.Df = Df1;
            G2.Df = Df2;
            // Tip and root diameters are stored before CalStrength because Zb, ZD, CalYf1 and
            // CalYf2 read G1.Da, G2.Da and G2.Df.
            G1.Da = Da1;
            G2.Da = Da2;
            G1.Er = G2.Er = Er;
            // Strength is evaluated last, with every geometry field already refreshed.
            CalStrength();
        }
        internal double X1
        {
            get
            {
                // Shift coefficients are stored on the gear objects; CalX and the height formulas
                // read them through these accessors.
                return G1.x;
            }
            set
            {
                G1.x = value;
            }
        }
        internal double X2
        {
            get
            {
                return G2.x;
            }
            set
            {
                G2.x = value;
            }
        }

        /// <summary>
        /// 齿顶降低系数
        /// </summary>
        double m_ha0
        {
            get
            {
                // Hc + C − Pfp·(1 − sin α): Hc 1, C 0.25, Pfp 0.38 and α 20° give 1.25 −
                // 0.38·0.658 ≈ 1.0.
                return (Hc + C - Pfp * (1 - Math.Sin(G1.alf)));
            }
        }
        /// <summary>
        /// 面齿轮分度圆齿顶厚S4（Sa1）
        /// </summary>
        internal double Xa1
        {
            get
            {
                // m_ha0 minus a term that grows with Z1 and is divided by 2·cos β, rounded to 4
                // places.
                return Math.Round(((m_ha0) - (1 - Math.Cos(G1.alf) / Math.Cos(aDefine.Inv(G1.alf) + Math.PI / (2 * Z1))) * Z1 / (2 * Math.Cos(G1.beta))), 4);
            }
        }
        /// <summary>
        /// 面齿轮分度圆齿顶厚Sa2
        /// </summary>
        internal double Xa2
        {
            get
            {
                return Math.Round(((m_ha0) - (1 - Math.Cos(G1.alf) / Math.Cos(aDefine.Inv(G1.alf) + Math.PI / (2 * Z2))) * Z2 / (2 * Math.Cos(G1.beta))), 4);
            }
        }
        /// <summary>
        /// b1所在圆弧上齿厚S2（齿顶高从u得到）
        /// </summary>
        internal double Xb1
        {
            get
            {
                // m_ha0 − Zv·sin²α/2, narrowed to float: m_ha0 1.0, Zv 17 and α 20° give 1.0 −
                // 0.994 ≈ 0.006.
                return Convert.ToSingle(m_ha0 - G1.Zv * Math.Pow(Math.Sin(G1.alf), 2) / 2);
            }
        }

        internal double Xb2
        {
            get
            {
                return Convert.ToSingle((m_ha0) - G2.Zv * Math.Pow(Math.Sin(G1.alf), 2) / 2);

            }
        }
        /// <summary>
        /// c1所在圆弧上齿厚
        /// </summary>
        internal double Xc1
        {
            get
            {
                // Same shape as Xb1 but starts from five sixths of m_ha0.
                return (5 * m_ha0) / 6 - G1.Zv * Math.Pow(Math.Sin(G1.alf), 2) / 2;
            }
        }

        internal double Xc2
        {
            get
            {
                return (5 * m_ha0) / 6 - G2.Zv * Math.Pow(Math.Sin(G1.alf), 2) / 2;
            }
        }
        /// <summary>
        /// 第三步计算
        /// </summary>
        internal void CalX(bool bx2 = false)
        {
            // Leaves all shifts untouched for any xType outside 1–5.
            switch (xType)
            {
                case 1:
                    {
                        // With bx2 false, X2 is derived from X and X1; with bx2 true, X is rebuilt
                        // from X1 and X2. External X 0.5 with X1 0.3 gives X2 0.2, while internal
                        // gives X2 0.8.
                        if (!bx2)
                            if (Type)
                            {
                                X2 = X - X1;
                            }
                            else
                            {
                                X2 = X + X1;
                            }
                        else
                            if (Type)
                            {
                                X = X1 + X2;
                            }
                            else
                            {
                                X = X2 - X1;
                            }
                    }
                    break;
                case 2:
                    {
                        // Splits X in inverse ratio: X 0.6 and i 2 give X1 0.2 and X2 0.4. Cases
                        // 2–5 use X2 = X − X1 whatever the value of Type.
                        X1 = X / (i + 1);
                        X2 = X - X1;
                    }
                    break;
                case 3:
                    {
                        // Mirror of case 2: X 0.6 and i 2 give X2 0.2 and X1 0.4.
                        X2 = X / (i + 1);
                        X1 = X - X2;
                    }
                    break;
                case 4:
                case 5:
                    {
                        // Z1 21 and X 0.5 give X1 = 0.18 + 0.25 = 0.43 and X2 = 0.07. A Z1 above
                        // 30 lowers X1 below X/2.
                        X1 = 0.02 * (30 - Z1) + X / 2;
                        X2 = X - X1;
                    }
                    break;
            }
        }
        internal void CalLoad()
        {
            // For any LoadType outside 1–3 no input is recomputed, but the output side below is
            // still refreshed.
            switch (LoadType)
            {
                case 1: //已知驱动机功率
                    {

                        // P1 1 and N1 1000 give Mk1 = 9.549. N1 = 0 divides a double by zero and
                        // yields infinity instead of throwing.
                        Mk1 = Math.Round(P1 * 9549.2962 / N1, 3);
                    }
                    break;
                case 2:
                    {
                        P1 = Math.Round(Mk1 * N1 / 9549.2962, 3);
                    }
                    break;
                case 3:
                    {
                        // Mk1 = 0 yields infinity in the same way.
                        N1 = Math.Round(P1 * 9549.2962 / Mk1, 3);
                    }
                    break;
            }

            // Output side: P1 1, E 0.97 and ia 2 give P2 ≈ 0.97, N2 500 and Mk2 ≈ 18.526. A zero
            // ia makes N2 infinite.
            P2 = (float)(P1 * E);
            N2 = Math.Round(N1 / ia, 3);
            Mk2 = Math.Round(P2 * 9549.2962 / N2, 3);
        }
        #region 转矩功率
        /// <summary>
        /// 传动效率
        /// </summary>
        internal float E
        {
            get
            {
                return m_E;
            }
            set
            {
                // Any value outside 0–1 is replaced by 1 instead of being clamped, so both −0.1
                // and 1.2 become 1.
                if (value < 0 | value > 1)
                {
                    m_E = 1;
                }
                else
                {
                    m_E = value;
                }
            }
        }
        /// <summary>
        /// 计算圆周载荷
        /// </summary>
        internal float Ft
        {
            get
            {
                // Tangential force from pinion torque and reference diameter: Mk1 9.549 and Dn
                // 0.042 give about 454.714.
                return (float)Math.Round(2 * Mk1 / G1.Dn, 3);
            }
        }
        /// <summary>
        /// 径向载荷
        /// </summary>
        internal float Fr
        {
            // Atw returns 0 on failure, so Fr then becomes 0.
            get { return (float)Math.Round((Ft * Math.Tan(Atw)), 3); }
        }
        /// <summary>
        /// 轴向载荷
        /// </summary>
        internal double Fx
        {
            get { return Math.Round((Ft * Math.Tan(G1.beta)), 3); }
        }
        /// <summary>
        /// 法向载荷
        /// </summary>
        internal float Fn
        {
            get
            {
                float fn = 0;
                try
                {
                    // Awt falls back to 0 on failure, in which case this reduces to Ft/cos β.
                    fn = (float)(Ft / (Math.Cos(Awt) * Math.Cos(G1.beta)));
                }
                catch (Exception ex)
                {
                    StringOperate.Alert(ex.Message);
                }
                return (float)Math.Round(fn, 3);
            }
        }
        /// <summary>
        /// 齿轮线速度
        /// </summary>
        internal float v
        {
            // Pitch-line speed from G1.Dn and N1 per second; CalStrength feeds it into Kv.
            get { return (float)Math.Round(Math.PI * G1.Dn * N1 / 60, 3); }
        }
        /// <summary>
        /// 高速齿轮齿面单位长度受载正向力
        /// </summary>
        internal double nE
        {
            get
            {
                // Uses the contact ratio Ea, the ratio ia, Z1 and G2.Dn brought to Aw's scale.
                return Math.Round(752000.0 * Math.Sqrt((1.0 + ia * ia) * (0.75 * Ea + 0.25)) / (Z1 * G2.Dn * 1000), 3);
            }
        }
        /// <summary>
        /// T1齿轮精度等级
        /// </summary>
        internal short T1
        {
            get
            {
                return G1.T1;
            }
            set
            {
                // The accuracy grades are written to both gears and read back from G1. Kha
                // branches on T2 and Khb on T3.
                G1.T1 = G2.T1 = value;
            }
        }
        /// <summary>
        /// T2齿轮精度等级
        /// </summary>
        internal short T2
        {
            get
            {
                return G1.T2;
            }
            set
            {
                G1.T2 = G2.T2 = value;
            }
        }
        /// <summary>
        /// T3齿轮精度等级
        /// </summary>
        internal short T3
        {
            get
            {
                return G1.T3;
            }
            set
            {
                G1.T3 = G2.T3 = value;
            }
        }
        /// <summary>
        ///弹性系数
        /// </summary>
        internal double Ze
        {
            get
            {
                // A fixed constant that ignores the materials in gMat1 and gMat2.
                return Math.Sqrt(36028.48162300049);
            }
        }
        internal double KH
        {
            get
            {
                // KH includes Khb. KF leaves it out because CalStrength raises Khb to its own
                // load-distribution exponent.
                return Ka * Kv * Khb * Kha;
            }
        }
        internal double KF
        {
            get
            {
                return Ka * Kv * Kha;
            }
        }
        internal double Kfa
        {
            get { return Kha; }
        }

        internal double Kfb
        {
            get
            {

                // (w/h)²/(1 + w/h + (w/h)²): w/h = 2 gives 4/7 ≈ 0.571, so Khb 1.2 becomes about
                // 1.11.
                double KHBpf =
                    Math.Pow(G1.Width / G1.H, 2) /
                    (1 + G1.Width / G1.H + Math.Pow(G1.Width / G1.H, 2));
                return Math.Pow(Khb, KHBpf);
            }
        }
        internal double Kha
        {
            get
            {
                // Four branches cover spur and helical for ConsFace 1 and 2. In each, a unit load
                // Ka·Ft/Bw ≥ 100 first tries a fixed table by T2, and any other grade falls
                // through to the formula.
                if (B == 0 && ConsFace == 2)
                {
                    if (((Ka * Ft) / Bw) >= 100)
                    {
                        if (T2 == 5) return 1;
                        if (T2 == 6) return 1;
                        if (T2 == 7) return 1.1f;
                        if (T2 == 8) return 1.2f;

                        // Spur gears with ConsFace 2 use at least 1.2: Zeps 0.9 gives 1/0.81 ≈
                        // 1.235, while Zeps 0.95 gives 1.108, which is raised to 1.2.
                        if (1 / (Zeps * Zeps) < 1.2)
                            return 1.2;
                        else
                            return 1 / (Zeps * Zeps);
                    }
                    else
                    {
                        if (1 / (Zeps * Zeps) < 1.2)
                            return 1.2;
                        else
                            return 1 / (Zeps * Zeps);
                    }


                }
                else if (B > 0 && ConsFace == 2)
                {
                    if (((Ka * Ft) / Bw) >= 100)
                    {
                        if (T2 == 5) return 1;
                        if (T2 == 6) return 1.1f;
                        if (T2 == 7) return 1.2f;
                        if (T2 == 8) return 1.4f;

                        // Helical form: Ea/cos²βb with a floor of 1.4.
                        double e1 = Math.Pow(Math.Cos(G1.Bb), 2);
                        if (Ea / e1 < 1.4)
                            return 1.4;
                        else
                            return Ea / e1;
                    }
                    else
                    {
                        double e1 = Math.Pow(Math.Cos(G1.Bb), 2);
                        if (Ea / e1 < 1.4)
                            return 1.4;
                        else
                            return Ea / e1;
                    }

                }
                else if (B == 0 && ConsFace == 1)
                {
                    if (((Ka * Ft) / Bw) >= 100)
                    {
                        if (T2 == 5) return 1;
                        if (T2 == 6) return 1;
                        if (T2 == 7) return 1;
                        if (T2 == 8) return 1.1f;
                        if (T2 == 9) return 1.2f;
                        // In this branch the table extends to grade 9. The fallback compares Ea/e1
                        // with 1.4 but returns 1/e1 when it is not below.
                        double e1 = Math.Pow(Math.Cos(G1.Bb), 2);
                        if (Ea / e1 < 1.4)
                            return 1.4;
                        else
                            return 1 / e1;
                    }
                    else
                    {
                        double e1 = Math.Pow(Math.Cos(G1.Bb), 2);
                        if (Ea / e1 < 1.4)
                            return 1.4;
                        else
                            return 1 / e1;
                    }


                }
                else if (B > 0 && ConsFace == 1)
                {
                    if (((Ka * Ft) / Bw) >= 100)
                    {
                        if (T2 == 5) return 1;
                        if (T2 == 6) return 1;
                        if (T2 == 7) return 1.1f;
                        if (T2 == 8) return 1.2f;
                        if (T2 == 9) return 1.4f;

                        double e1 = Math.Pow(Math.Cos(G1.Bb), 2);
                        if (Ea / e1 < 1.4)
                            return 1.4;
                        else
                            return Ea / e1;
                    }
                    else
                    {
                        double e1 = Math.Pow(Math.Cos(G1.Bb), 2);
                        if (Ea / e1 < 1.4)
                            return 1.4;
                        else
                            return Ea / e1;
                    }
                }
                // Reached when B is negative or ConsFace is neither 1 nor 2; KH and KF then become
                // 0.
                return 0;
            }
        }
        /// <summary>
        /// 齿宽系数1
        /// </summary>
        internal double Khb
        {
            get
            {

                // (Width/Dn)²: Width 0.02 and Dn 0.04 give 0.25.
                double fDn = Math.Pow(G1.Width / G1.Dn, 2);
                // ConsFace 1 uses linear formulas chosen by T3 (5, 6, 7, other) and Cons (1 plain,
                // 2 with the factor 1 + 0.6·fDn, otherwise 1 + 6.7·fDn). The other ConsFace values
                // use capped formulas.
                if (ConsFace == 1)
                {
                    if (!ConsMade)
                    {
                        switch (T3)
                        {
                            case 5:
                                {
                                    // T3 5 with Cons 1, fDn 0.25 and Width 0.02 gives 1.14 + 0.045
                                    // + 0.0046 ≈ 1.19.
                                    if (Cons == 1)
                                        return 1.14 + 0.18 * (fDn) + 0.23 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.14 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.23 * G1.Width;
                                    else
                                        return 1.14 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.23 * G1.Width;
                                }
                            case 6:
                                {
                                    if (Cons == 1)
                                        return 1.15 + 0.18 * (fDn) + 0.3 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.15 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.3 * G1.Width;
                                    else
                                        return 1.15 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.3 * G1.Width;
                                }
                            case 7:
                                {
                                    if (Cons == 1)
                                        return 1.17 + 0.18 * (fDn) + 0.47 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.17 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.47 * G1.Width;
                                    else
                                        return 1.17 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.47 * G1.Width;
                                }
                            default:
                                {
                                    if (Cons == 1)
                                        return 1.23 + 0.18 * (fDn) + 0.61 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.23 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.61 * G1.Width;
                                    else
                                        return 1.23 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.61 * G1.Width;
                                }
                        }
                    }
                    else
                    {
                        switch (T3)
                        {
                            case 5:
                                {
                                    if (Cons == 1)
                                        return 1.1 + 0.18 * (fDn) + 0.12 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.1 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.12 * G1.Width;
                                    else
                                        return 1.1 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.12 * G1.Width;
                                }
                            case 6:
                                {
                                    if (Cons == 1)
                                        return 1.11 + 0.18 * (fDn) + 0.15 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.11 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.15 * G1.Width;
                                    else
                                        return 1.11 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.15 * G1.Width;
                                }
                            case 7:
                                {
                                    if (Cons == 1)
                                        return 1.12 + 0.18 * (fDn) + 0.23 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.12 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.23 * G1.Width;
                                    else
                                        return 1.12 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.23 * G1.Width;
                                }
                            default:
                                {
                                    if (Cons == 1)
                                        return 1.15 + 0.18 * (fDn) + 0.31 * G1.Width;
                                    else if (Cons == 2)
                                        return 1.15 + 0.18 * (1 + 0.6 * fDn)
                                            * fDn + 0.31 * G1.Width;
                                    else
                                        return 1.15 + 0.18 * (1 + 6.7 * fDn)
                                            * fDn + 0.31 * G1.Width;
                                }
                        }
                    }
                }
                else
                {
                    if (!ConsMade)
                    {
                        switch (T3)
                        {
                            case 5:
                                {
                                    if (Cons == 1)
                                    {
                                        // When the first formula exceeds 1.34 a second formula
                                        // replaces it: fDn 0.25 and Width 0.02 give 1.159, which
                                        // is kept.
                                        double x = 1.09 + 0.26 * (fDn) + 0.2 * G1.Width;
                                        if (x > 1.34)
                                            x = 1.05 + 0.31 * (fDn) + 0.23 * G1.Width;
                                        return x;
                                    }
                                    else if (Cons == 2)
                                    {
                                        double x = 1.09 + 0.26 * (1 + 0.6 * fDn)
                                            * fDn + 0.2 * G1.Width;
                                        if (x > 1.34)
                                            x = 1.05 + 0.31 * (1 + 0.6 * fDn)
                                              * fDn + 0.23 * G1.Width;
                                        return x;
                                    }
                                    else
                                    {
                                        double x = 1.09 + 0.26 * (1 + 6.7 * fDn)
                                        * fDn + 0.2 * G1.Width;
                                        if (x > 1.34)
                                            x = 1.05 + 0.31 * (1 + 6.7 * fDn)
                                            * fDn + 0.23 * G1.Width;
                                        return x;
                                    }
                                }
                            default:
                                {
                                    if (Cons == 1)
                                    {
                                        double x = 1.09 + 0.26 * (fDn) + 0.33 * G1.Width;
                                        if (x > 1.34)
                                            x = 1.05 + 0.31 * (fDn) + 0.38 * G1.Width;
                                        return x;
                                    }
                                    else if (Cons == 2)
                                    {
                                        double x = 1.09 + 0.26 * (1 + 0.6 * fDn)
                                            * fDn + 0.33 * G1.Width;
                                        if (x > 1.34)
                                            x = 1.06 + 0.31 * (1 + 0.6 * fDn)
                                            * fDn + 0.38 * G1.Width;
                                        return x;
                                    }
                                    else
                                    {
                                        double x = 1.09 + 0.26 * (1 + 6.7 * fDn)
                                        * fDn + 0.33 * G1.Width;
                                        if (x > 1.34)
                                            x = 1.05 + 0.31 * (1 + 6.7 * fDn)
                                            * fDn + 0.38 * G1.Width;
                                        return x;
                                    }
                                }
                        }
                    }
                    else
                    {
                        switch (T3)
                        {
                            case 5:
                                {
                                    if (Cons == 1)
                                    {
                                        double x = 1.05 + 0.26 * (fDn) + 0.1 * G1.Width;
                                        if (x > 1.34)
                                            x = 0.99 + 0.31 * (fDn) + 0.12 * G1.Width;
                                        return x;
                                    }
                                    else if (Cons == 2)
                                    {
                                        double x = 1.05 + 0.26 * (1 + 0.6 * fDn)
                                            * fDn + 0.1 * G1.Width;
                                        if (x > 1.34)
                                            x = 0.99 + 0.31 * (1 + 0.6 * fDn)
                                            * fDn + 0.12 * G1.Width;
                                        return x;
                                    }
                                    else
                                    {
                                        double x = 1.05 + 0.26 * (1 + 6.7 * fDn)
                                        * fDn + 0.1 * G1.Width;
                                        if (x > 1.34)
                                            x = 0.99 + 0.31 * (1 + 6.7 * fDn)
                                            * fDn + 0.12 * G1.Width;
                                        return x;
                                    }
                                }
                            default:
                                {
                                    if (Cons == 1)
                                    {
                                        double x = 1.05 + 0.26 * (fDn) + 0.16 * G1.Width;
                                        if (x > 1.34)
                                            x = 1 + 0.31 * (fDn) + 0.19 * G1.Width;
                                        return x;
                                    }
                                    else if (Cons == 2)
                                    {
                                        double x = 1.05 + 0.26 * (1 + 0.6 * fDn)
                                            * fDn + 0.16 * G1.Width;
                                        if (x > 1.34)
                                            x = 1 + 0.31 * (1 + 0.6 * fDn)
                                            * fDn + 0.19 * G1.Width;
                                        return x;
                                    }
                                    else
                                    {
                                        double x = 1.05 + 0.26 * (1 + 6.7 * fDn)
                                            * fDn + 0.16 * G1.Width;
                                        if (x > 1.34)
                                            x = 1 + 0.31 * (1 + 6.7 * fDn)
                                            * fDn + 0.19 * G1.Width;
                                        return x;
                                    }
                                }
                        }
                    }
                }
            }
        }

        internal double Zb
        {
            get
            {
                double ua = G1.Da * G1.Da;
                double ub = G1.Db * G1.Db;
                double sa = G2.Da * G2.Da;
                double sb = G2.Db * G2.Db;
                // Computed before the internal check below, so an internal pair whose radicand
                // goes negative still returns 1 rather than NaN.
                double ba1 = Math.Tan(G1.alf_t) / Math.Sqrt((Math.Sqrt(ua / ub - 1) - 2 * Math.PI / Z1) * (Math.Sqrt(sa / sb - 1) - (Ea - 1) * Math.PI * 2 / Z2));

                // Internal pairs always use 1 here; CalSH also leaves Zb and ZD out of their
                // formula.
                if (!Type)
                    return 1;
                if (B == 0)
                {
                    // Spur gears: at least 1. Math.Max returns NaN when ba1 is NaN.
                    return Math.Max(ba1, 1);
                }
                else if (B > 0 & Eb > 1)
                {
                    return 1;
                }
                else
                {
                    // Helical gears with Eb ≤ 1 interpolate toward 1: ba1 1.1 and Eb 0.5 give
                    // 1.05.
                    return Math.Max((ba1 - Eb * (ba1 - 1)), 1);
                }
            }
        }
        /// <summary>
        /// 小齿轮和大齿轮齿面节点区域系数
        /// </summary>
        internal double ZD
        {
            get
            {
                double ua = G1.Da * G1.Da;
                double ud = G1.Db * G1.Db;
                double sa = G2.Da * G2.Da;
                double sd = G2.Db * G2.Db;
                // Same as ba1 with the gears' roles swapped, for the wheel's contact factor.
                double ba2 = Math.Tan(G1.alf_t) / Math.Sqrt((Math.Sqrt(sa / sd - 1) - 2 * Math.PI / Z2) * (Math.Sqrt(ua / ud - 1) - (Ea - 1) * Math.PI * 2 / Z1));

                if (!Type)
                    return 1;
                if (B == 0)
                {
                    // A NaN ba2 fails the comparison, so ZD then returns 1.
                    if (ba2 > 1)
                        return ba2;
                    else
                        return 1;
                }
                else if (B > 0 & Eb > 1)
                {
                    return 1;
                }
                else
                {
                    return Math.Max((ba2 - Eb * (ba2 - 1)), 1);
                }
            }
        }
        /// <summary>
        /// 节点区域系数
        /// </summary>
        internal double Zh
        {
            get
            {
                double xz = Math.Pow(Math.Cos(G1.alf_t), 2);
                // Both angles are read fresh from G1.alf_t and Atw, so an Atw failure that yields
                // 0 divides by sin 0.
                return Math.Sqrt(2 * Math.Cos(G1.Bb) * Math.Cos(Atw) / (xz * Math.Sin(Atw)));
            }
        }
        /// <summary>
        /// 螺旋角系数
        /// </summary>
        internal double Zbt
        {
            get
            {
                // √cos β: β 0 gives 1 and β 15° gives about 0.983.
                return Math.Sqrt(Math.Cos(G1.beta));
            }
        }
        /// <summary>
        /// 重合度系数
        /// </summary>
        internal double Zeps
        {
            get
            {
                double result = 0;
                try
                {
                    // Spur gears: Ea 1.6 gives √0.8 ≈ 0.894. An Ea above 4 gives NaN.
                    if (B == 0)
                    {
                        return Math.Sqrt((4 - Ea) / 3);
                    }
                    else
                    {
                        if (Eb < 1)
                        {
                            return Math.Sqrt((4 - Ea) * (1 - Eb) / 3 + Eb / Ea);
                        }
                        else
                        {
                            // Helical gears with full overlap depend on Ea alone.
                            result = Math.Sqrt(1 / Ea);
                        }
                    }
                }
                catch
                { }
                return result;
            }
        }
        /// <summary>
        /// 小齿轮寿命系数
        /// </summary>
        internal double Znt1
        {
            get
            {
                // Cycle count Ne = 60·Life·N1: Life 10000 and N1 1000 give 6e8, which falls in the
                // third band and returns about 1.030.
                double Ne = 60 * Life * N1;
                if (Ne < 600000)
                {
                    return 1.6f;
                }
                else if (Ne < 60000000)
                {
                    return 1.3 * Math.Pow(10000000.0 / Ne, 0.0738);
                }
                else if (Ne < 1000000000)
                {
                    return Math.Pow(1000000000.0 / Ne, 0.057);
                }
                else
                {
                    return Math.Pow(1000000000.0 / Ne, 0.0706);
                }
            }
        }
        /// <summary>
        /// 大齿轮寿命系数
        /// </summary>
        internal double Znt2
        {
            get
            {
                // Uses N2, so it is only current after CalLoad has run.
                double Ne = 60 * Life * N2;
                if (Ne < 600000)
                {
                    return 1.6f;
                }
                else if (Ne < 60000000)
                {
                    return 1.3 * Math.Pow(10000000.0 / Ne, 0.0738);
                }
                else if (Ne < 1000000000)
                {
                    return Math.Pow(1000000000.0 / Ne, 0.057);
                }
                else
                {
                    return Math.Pow(1000000000.0 / Ne, 0.0706);
                }
            }
        }
        internal double Ynt11
        {
            get
            {
                // Bending life factor: Ne 6e8 gives (3e6/6e8)^0.02 ≈ 0.90, and any Ne up to 1000
                // gives 1.6.
                double Ne = 60 * Life * N1;
                if (Ne <= 1000)
                {
                    return 1.6f;
                }
                else if (Ne <= 3000000)
                {
                    return Math.Pow(3000000 / Ne, 0.05);
                }
                else
                {
                    return Math.Pow(3000000 / Ne, 0.02);

                }
            }
        }
        internal double Ynt21
        {
            get
            {
                double Ne = 60 * Life * N2;
                if (Ne <= 1000)
                {
                    return 1.6f;
                }
                else if (Ne <= 3000000)
                {
                    return Math.Pow(3000000 / Ne, 0.05);
                }
                else
                {
                    return Math.Pow(3000000 / Ne, 0.02);

                }
            }
        }
        /// <summary>
        /// 小齿轮齿形系数及应力修正参数
        /// </summary>
        void CalYf1()
        {
            // Starts from the rack data Pfp and the module M, which the following angle and height
            // terms depend on.
            double e_m0 = Math.PI * M / 4
                - 1.25 * M * Math.Tan(G1.alf)
                + (0) / Math.Cos(G1.alf)
                - (1 - Math.Sin(G1.alf)) * Pfp * M / Math.Cos(G1.alf);
            // Fillet height measure that includes the shift X1.
            double e_hf0 = Pfp - 1.25 + X1;
            double e_sita0 = (2 / G1.Zv) * ((Math.PI / 2) - (e_m0 / M)) - Math.PI / 3;
            // Fixed-point iteration run exactly 11 times. Inside the loop i is the counter and
            // hides the ratio field.
            double e_sita1 = -e_sita0 / (1 - 2 * e_hf0 / G1.Zv);

            for (int i = 0; i <= 10; i++)
            {
                e_sita1 = 2 * e_hf0 / G1.Zv * Math.Tan(e_sita1) - e_sita0;
            }

            // Ea/cos²βb, also used for Yeps; it sets how far down the flank the load point lies.
            double e_s4 = Ea / Math.Pow(Math.Cos(G1.Bb), 2);
            double e_db5pp = G1.m * G1.Zv + (G1.Da - G1.Dn) * 1000;
            double e_db4 = G1.m * G1.Zv * Math.Cos(G1.alf);

            double e_arab = Math.Pow(e_db5pp / 2, 2);
            double e_arbb = Math.Pow(e_db4 / 2, 2);
            // Steps from the tip along the line of action by π·M·cos α·(e_s4 − 1), then converts
            // back to a diameter.
            double e_da4 = Math.Sqrt(e_arab - e_arbb) - Math.PI * M * Math.Cos(G1.alf) * (e_s4 - 1);
            e_da4 = 2 * Math.Sqrt(e_da4 * e_da4 + e_arbb);

            double e_alfa4 = Math.Acos(e_db4 / e_da4);

            double e_beta5 = (Math.PI / 2
                + 2 * X1 * Math.Tan(G1.alf)) / G1.Zv
                + aDefine.Inv(G1.alf) - aDefine.Inv(e_alfa4);

            double e_gama5 = e_alfa4 - e_beta5;
            double e_hf4 = Pfp
                + 2 * Math.Pow(e_hf0, 2)
                / (Math.Cos(e_sita1) * (G1.Zv * Math.Pow(Math.Cos(e_sita1), 2) - 2 * e_hf0));
            double e_L4 = ((Math.Cos(e_beta5) - Math.Sin(e_beta5) * Math.Tan(e_gama5)) * e_da4 / M
                - G1.Zv * Math.Cos(Math.PI / 3 - e_sita1)
                - e_hf0 / Math.Cos(e_sita1) + Pfp) / 2;
            double e_S4 = G1.Zv * Math.Sin(Math.PI / 3 - e_sita1)
                + Math.Pow(3.0, 0.5) * (e_hf0 / Math.Cos(e_sita1) - Pfp);
            double e_r4 = Math.Acos(Math.Cos(G1.alf) / (1 + (G1.Da - G1.Dn) * 1000 / M / G1.Zv));
            double e_theta4 = (Math.PI / 2 + 2 * X1 * Math.Tan(G1.alf)) / G1.Zv
                + aDefine.Inv(G1.alf) - aDefine.Inv(e_r4);
            double e_w16 = e_r4 - e_theta4;

            double e_hfx4 = 0.5 * G1.Zv * (Math.Cos(G1.alf) / Math.Cos(e_w16)
                - Math.Cos(Math.PI / 3 - e_sita1)) + 0.5 * (Pfp - e_hf0 / Math.Cos(e_sita1));
            // Outputs Yfa1 and La1, based on the tip-load point via e_hfx4 and e_w16, and Yf1, qs1
            // and L1, based on the load point via e_L4 and e_gama5; CalStrength picks between the
            // two sets by Ea.
            Yfa1 = 6.0 * e_hfx4 * Math.Cos(e_w16) / (e_S4 * e_S4 * Math.Cos(G1.alf));
            La1 = e_S4 / e_hfx4;
            //齿形系数
            Yf1 = 6.0 * e_L4 * Math.Cos(e_gama5) / (Math.Pow(e_S4, 2) * Math.Cos(G1.alf));
            qs1 = e_S4 / 2 / e_hf4;

            L1 = e_S4 / e_L4;

        }
        void CalYf2()
        {
            // An external G2 is handled by the same procedure as CalYf1, using G2's data and X2.
            if (Type)
            {
                double e_m0 = Math.PI * M / 4
                    - 1.25 * M * Math.Tan(G2.alf)
                    + (0) / Math.Cos(G2.alf)
                    - (1 - Math.Sin(G2.alf)) * Pfp * M / Math.Cos(G2.alf);
                double e_hf0 = Pfp - 1.25 + X2;
                double e_sita0 = (2 / G2.Zv) * ((Math.PI / 2) - (e_m0 / M)) - Math.PI / 3;
                double e_sita1 = -e_sita0 / (1 - 2 * e_hf0 / G2.Zv);

                for (int i = 0; i <= 10; i++)
                {
                    e_sita1 = 2 * e_hf0 / G2.Zv * Math.Tan(e_sita1) - e_sita0;
                }

                double e_s4 = Ea / Math.Pow(Math.Cos(G2.Bb), 2);
                double e_db5pp = G2.m * G2.Zv + (G2.Da - G2.Dn) * 1000;
                double e_db4 = G2.m * G2.Zv * Math.Cos(G2.alf);
                double e_arbb = Math.Pow(e_db4 / 2, 2);
                double e_da4 = Math.Sqrt(Math.Pow(e_db5pp / 2, 2) - e_arbb) - Math.PI * M * Math.Cos(G2.alf) * (e_s4 - 1);
                e_da4 = 2 * Math.Sqrt(e_da4 * e_da4 + e_arbb);

                double e_alfa4 = Math.Acos(e_db4 / e_da4);
                double e_beta5 = (Math.PI / 2
                    + 2 * X2 * Math.Tan(G2.alf)) / G2.Zv
                    + aDefine.Inv(G2.alf) - aDefine.Inv(e_alfa4);
                double e_gama5 = e_alfa4 - e_beta5;
                double e_hf4 = Pfp
                    + 2 * e_hf0 * e_hf0
                    / (Math.Cos(e_sita1) * (G2.Zv * Math.Pow(Math.Cos(e_sita1), 2) - 2 * e_hf0));
                double e_L4 = ((Math.Cos(e_beta5) - Math.Sin(e_beta5) * Math.Tan(e_gama5)) * e_da4 / M
                    - G2.Zv * Math.Cos(Math.PI / 3 - e_sita1)
                    - e_hf0 / Math.Cos(e_sita1) + Pfp) / 2;
                double e_S4 = G2.Zv * Math.Sin(Math.PI / 3 - e_sita1)
                    + Math.Pow(3.0, 0.5) * (e_hf0 / Math.Cos(e_sita1) - Pfp);
                double e_r4 = Math.Acos(Math.Cos(G2.alf) / (1 + (G2.Da - G2.Dn) * 1000 / M / G2.Zv));
                double e_theta4 = (Math.PI / 2 + 2 * X2 * Math.Tan(G2.alf)) / G2.Zv
                    + aDefine.Inv(G2.alf) - aDefine.Inv(e_r4);
                double e_w16 = e_r4 - e_theta4;

                double e_hfx4 = 0.5 * G2.Zv * (Math.Cos(G2.alf) / Math.Cos(e_w16)
                    - Math.Cos(Math.PI / 3 - e_sita1)) + 0.5 * (Pfp - e_hf0 / Math.Cos(e_sita1));
                Yfa2 = 6.0 * e_hfx4 * Math.Cos(e_w16) / (e_S4 * e_S4 * Math.Cos(G2.alf));
                La2 = e_S4 / e_hfx4;
                Yf2 = 6.0 * e_L4 * Math.Cos(e_gama5) / (e_S4 * e_S4 * Math.Cos(G2.alf));
                qs2 = e_S4 / 2 / e_hf4;
                L2 = e_S4 / e_L4;
                // Returns early so the internal-gear formulas below run only when Type is false.
                return;
            }
            // Internal gears use a fillet radius of 0.15·M, and the fillet height is set equal to
            // it.
            double de_sFt = 0.15 * M;
            double de_hFf = de_sFt;

            double de_mm3 = M * G2.Zv;
            double de_mk3 = de_mm3 + (G2.Df - G2.Dn) * 1000;
            double de_m3 = de_mm3 * Math.Cos(G2.alf);
            double de_s3 = Ea / Math.Pow(Math.Cos(G2.Bb), 2);
            // Tip-load diameter for the internal gear, built from G2.Da and G2.Db in the same way
            // as e_da4 but stepping outward.
            double de_da3 = 2 * Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow((de_mm3 + (G2.Da - G2.Dn) * 1000) / 2, 2) - Math.Pow(de_m3 / 2, 2)) + Math.PI * M * Math.Cos(G2.alf) * (de_s3 - 1), 2) + Math.Pow(de_m3 / 2, 2));

            double de_L = (de_mk3 - de_mm3) / 2;//rmax-ro(齿顶高）

            double de_S = (de_mk3 - de_da3) / 2 - (45 * Math.PI / 180 - ((de_mk3 - de_da3) / (2 * M) - de_L / M) * Math.Tan(G2.alf)) * Math.Tan(G2.alf) - (de_sFt / M) * (1 - Math.Sin(30.0 * Math.PI / 180));

            double de_berpha = 2 * (Math.PI / 4 + (de_L - de_sFt) / M * Math.Tan(G2.alf) + (de_sFt - 0) / M * Math.Cos(G2.alf) - de_sFt / M * Math.Cos((30.0 * Math.PI / 180)));

            double de_m3a = de_mm3 + (G2.Da - G2.Dn) * 1000;

            double de_L3 = (de_mk3 - de_m3a) / (2 * M) - (45.0 * Math.PI / 180 - ((de_mk3 - de_m3a) / (2.0 * M) - de_L / M) * Math.Tan((G2.alf))) * Math.Tan(G2.alf) - (de_sFt / M) * (1 - Math.Sin(30.0 * Math.PI / 180));

            // Same five outputs as the external path, taken from the internal tooth's thickness
            // and height terms.
            Yfa2 = (6 * de_L3 / de_berpha);

            La2 = de_berpha / de_L3;

            Yf2 = (6.0 * de_S / Math.Pow(de_berpha, 2.0));

            qs2 = de_berpha * M / de_sFt / 2;

            L2 = de_berpha / de_S;
        }
        internal void CalStrength()
        {
            try
            {
                // Strips "±" and scales by 1000, so "±0.012" becomes 12. A string that cannot be
                // parsed throws, and the catch below then skips every later step, leaving the
                // earlier results in place.
                float f = Convert.ToSingle(G1.sFpt.Replace("±", "")) * 1000;
                double Qv1 = -0.5048 * Math.Log(Z1) - 1.144 * Math.Log(M) + 2.852 * Math.Log(f) + 3.32f;
                f = Convert.ToSingle(G2.sFpt.Replace("±", "")) * 1000;
                double Qv2 = -0.5048 * Math.Log(Z2) - 1.144 * Math.Log(M) + 2.852 * Math.Log(f) + 3.32f;
                Qv1 = Math.Max(Qv1, Qv2);
                // The larger of the two gears' grades is rounded to a whole number. For Qv 7, m_B
                // ≈ 0.397 and m_A ≈ 83.8; Qv 5 gives m_B 0 and Kv 1.
                Qv1 = Math.Round(Qv1);
                // A Qv below 5 raises a negative base to a fractional power, which Math.Pow
                // returns as NaN.
                double m_B = 0.25 * Math.Pow(Qv1 - 5, 0.667);
                double m_A = 50 + 56 * (1 - m_B);
                Kv = Math.Pow((m_A / (m_A + Math.Sqrt(200 * v))), -m_B);
                Kv = Math.Round(Kv, 4);
                kFv = Kv;
                // Both form-factor routines must run before the Ys terms below, which read La, qs
                // and L.
                CalYf1();
                CalYf2();
                // Yb = 1 − Eb·B/120, limited below by 1 − 0.25·Eb and by 0.75: Eb 1 and B 15 give
                // 0.875.
                Yb = 1.0 - Eb * B / 120;
                double YbMin = 1.0f - 0.25 * Eb;
                if (Yb < YbMin)
                    Yb = YbMin;
                if (Yb < 0.75f)
                    Yb = 0.75f;
                // (1.2 + 0.13·L)·qs^(1/(1.21 + 2.3/L)), formed once with L and once with the
                // tip-load La.
                Ys1 = (1.2 + 0.13 * L1) * Math.Pow(qs1, 1.0 / (1.21 + 2.3 / L1));
                Ys2 = (1.2 + 0.13 * L2) * Math.Pow(qs2, 1.0 / (1.21 + 2.3 / L2));
                double Ysa1 = (1.2 + 0.13 * La1) * Math.Pow(qs1, 1.0 / (1.21 + 2.3 / La1));
                double Ysa2 = (1.2 + 0.13 * La2) * Math.Pow(qs2, 1.0 / (1.21 + 2.3 / La2));

                //应力集中系数
                Ysg1 = 1.3 * Ys1 / (1.3 - 0.6 * Math.Sqrt(Ysg1Tg / (Ysg1Rg)));
                Ysg2 = 1.3 * Ys2 / (1.3 - 0.6 * Math.Sqrt(Ysg2Tg / (Ysg2Rg)));
                // 0.25 + 0.75 divided by the same Ea/cos²βb used in CalYf1.
                Yeps = 0.25 + 0.75 / (Ea / Math.Pow(Math.Cos(G1.Bb), 2));
                // Contact safety is computed independently of the bending results that follow.
                CalSH();
                // Same width/height exponent as Kfb, computed separately for each gear from its
                // own Width and H.
                double m_BXa1 = G1.Width / G1.H;
                m_BXa1 = m_BXa1 * m_BXa1 / (1 + m_BXa1 + m_BXa1 * m_BXa1);//小齿轮载荷分布指数
                double m_BXa2 = G2.Width / G2.H;
                m_BXa2 = m_BXa2 * m_BXa2 / (1 + m_BXa2 + m_BXa2 * m_BXa2);//大齿轮载荷分布指数

                // Overwrites the Ynt1 and Ynt2 fields with the cycle-based values, so any value
                // set from outside is lost.
                Ynt1 = Ynt11;
                Ynt2 = Ynt21;
                // For Ea in [0, 2) the tip-load factors Yfa, Ysa and Yeps are used; for any other
                // Ea the factors Yf and Ys are used without Yeps.
                if (Ea < 2 && Ea >= 0)
                {
                    // Allowed stress from the static aDeFine.gMat1 and gMat2, not from the aDefine
                    // instance, divided by the bending stress from Ft, KF, the Khb power, Bw and
                    // M.
                    Sf1 = aDeFine.gMat1.Flimt * 2 * Yd1 * Yr1 * Yx1 * Ynt1 / (Yfa1 * Yeps * Yb * Ysa1 * Ft * KF * Math.Pow(Khb, m_BXa1) / (Bw * M));
                    Sf2 = aDeFine.gMat2.Flimt * 2 * Yd2 * Yr2 * Yx2 * Ynt2 / (Yfa2 * Yeps * Yb * Ysa2 * Ft * KF * Math.Pow(Khb, m_BXa2) / (Bw * M));

                }
                else
                {
                    Sf1 = aDeFine.gMat1.Flimt * 2 * Yd1 * Yr1 * Yx1 * Ynt1 / (Yf1 * Yb * Ys1 * Ft * KF * Math.Pow(Khb, m_BXa1) / (Bw * M));
                    Sf2 = aDeFine.gMat2.Flimt * 2 * Yd2 * Yr2 * Yx2 * Ynt2 / (Yf2 * Yb * Ys2 * Ft * KF * Math.Pow(Khb, m_BXa2) / (Bw * M));

                }
                // Both contact ratios must reach 0.85 and both bending ratios must reach 1;
                // otherwise Pass is false.
                if (Sh1 >= 0.85 && Sh2 >= 0.85)
                {
                    if ((Sf1 >= 1) && (Sf2 >= 1))
                    {
                        Pass = true;
                    }
                    else
                    {
                        Pass = false;
                    }
                }
                else
                {
                    Pass = false;
                }

            }
            catch (Exception ex)
            {
                // Any exception is reported through StringOperate.Alert, and Pass keeps its
                // previous value.
                StringOperate.Alert(ex.Message);
            }
        }

        void CalSH()
        {
            // The tooth counts are floats, so the division is not integer: 42/21 gives 2.
            double de_ff = G2.z / G1.z;
            if (Type)
            {
                // External: Sh1 uses Zb and Sh2 uses ZD, with the stress term based on (u + 1)/u.
                Sh1 = aDeFine.gMat1.Hlimt * Zr * Zx1 * Zw1 * Znt1 / (Ze * Zh * Zb * Zeps * Zbt * Math.Sqrt(KH) *
                 Math.Sqrt(Ft * (de_ff + 1) / (Bw * G1.Dn * 1000 * de_ff)));

                Sh2 = aDeFine.gMat2.Hlimt * Zr * Zx2 * Zw2 * Znt2 / (Ze * Zh * ZD * Zeps * Zbt * Math.Sqrt(KH) *
                 Math.Sqrt(Ft * (de_ff + 1) / (Bw * G1.Dn * 1000 * de_ff)));
            }
            else
            {

                // Internal: uses (u − 1)/u and leaves Zb and ZD out; u must exceed 1, or the
                // square root of a negative yields NaN.
                Sh1 = aDeFine.gMat1.Hlimt * Zr * Zx1 * Zw1 * Znt1 / ((Ze * Zh * Zeps * Zbt) * Math.Sqrt(KH) * Math.Sqrt((Ft * (de_ff - 1)) / (Bw * G1.Dn * 1000.0 * de_ff)));
                Sh2 = aDeFine.gMat2.Hlimt * Zr * Zx2 * Zw2 * Znt2 / ((Ze * Zh * Zeps * Zbt) * Math.Sqrt(KH) * Math.Sqrt((Ft * (de_ff - 1)) / (Bw * G1.Dn * 1000.0 * de_ff)));

            }
        }
        #endregion
    }
}
