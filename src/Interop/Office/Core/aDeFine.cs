/*
 * The gear calculation's helpers: the involute and its inverse, the look-ups in the series of
 * aGmodGear, the GB/T 10095 grading and rounding of tolerances, and the materials of the pair.
 */
using System;

namespace Interop.Office.Core
{
    /// <summary>
    /// 齿轮材料的极限应力(N/mm²)
    /// </summary>
    class gMaterial
    {
        internal double Hlimt;//σHlim 接触疲劳极限
        internal double Flimt;//σFlim 弯曲疲劳极限
        internal gMaterial(double hlimt, double flimt)
        {
            Hlimt = hlimt;
            Flimt = flimt;
        }
    }

    class aDeFine
    {
        /// <summary>
        /// 小齿轮、大齿轮材料(20CrMnTi 渗碳淬火)
        /// </summary>
        internal static gMaterial gMat1 = new gMaterial(1500, 500);
        internal static gMaterial gMat2 = new gMaterial(1500, 500);

        /// <summary>
        /// 渐开线函数 inv a = tan a - a (弧度)
        /// </summary>
        internal double Inv(double a)
        {
            return Math.Tan(a) - a;
        }
        /// <summary>
        /// bDegree 为 false 时 a 为弧度, 为 true 时为度
        /// </summary>
        internal double Inv(double a, bool bDegree)
        {
            return Inv(bDegree ? a * Math.PI / 180 : a);
        }
        /// <summary>
        /// 反渐开线函数: tan a - a = v 的角 a (弧度), 牛顿迭代
        /// </summary>
        internal double Ainv(double v)
        {
            double a = Math.Pow(3 * Math.Abs(v), 1.0 / 3) * Math.Sign(v);
            for (int n = 0; n < 100 && a != 0; n++)
            {
                double t = Math.Tan(a);
                double next = a - (t - a - v) / (t * t);
                if (next == a) break;
                a = next;
            }
            return a;
        }
        /// <summary>
        /// 系列中最接近 v 的值
        /// </summary>
        internal double GetArr(double[] series, double v)
        {
            double best = series[0];
            foreach (double s in series)
            {
                if (Math.Abs(s - v) < Math.Abs(best - v))
                    best = s;
            }
            return best;
        }
        /// <summary>
        /// GB/T 10095 分段 (b[k-1], b[k]] 的几何平均值
        /// </summary>
        internal double TGetFromArr(double[] bounds, double v)
        {
            int k = 1;
            while (k < bounds.Length - 1 && v > bounds[k])
                k++;
            return Math.Sqrt(bounds[k - 1] * bounds[k]);
        }
        /// <summary>
        /// 由 5 级精度的值计算 grade 级的值
        /// </summary>
        internal double TCalFromFive(double value5, short grade)
        {
            return value5 * Math.Pow(2, 0.5 * (grade - 5));
        }
        /// <summary>
        /// 按 GB/T 10095 圆整(μm), 返回 mm
        /// </summary>
        internal double TGetRoundValue(double um)
        {
            if (um > 10)
                return Math.Round(um, MidpointRounding.AwayFromZero) / 1000;
            if (um >= 5)
                return Math.Round(um * 2, MidpointRounding.AwayFromZero) / 2000;
            return Math.Round(um * 10, MidpointRounding.AwayFromZero) / 10000;
        }
    }

    /// <summary>
    /// 齿轮计算用的系列和分段表(mm)
    /// </summary>
    static class aGmodGear
    {
        //GB/T 1357 第一系列模数
        internal static double[] Mw = { 1, 1.25, 1.5, 2, 2.5, 3, 4, 5, 6, 8, 10, 12, 16, 20, 25, 32, 40, 50 };
        //量球直径
        internal static double[] Dmb = { 1, 1.5, 2, 2.5, 3, 3.5, 4, 4.5, 5, 5.5, 6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 25, 28, 30, 32, 35, 40, 45, 50 };
        //分度圆直径 d 分段
        internal static double[] Dtb = { 5, 20, 50, 125, 280, 560, 1000, 1600, 2500, 4000, 6000, 8000, 10000 };
        //模数 m 分段
        internal static double[] Mtb = { 0.5, 2, 3.5, 6, 10, 16, 25, 40, 70 };
        //齿宽 b 分段
        internal static double[] Btb = { 4, 10, 20, 40, 80, 160, 250, 400, 650, 1000 };
    }
}
