using System;
using Interop.Office.Core;
using Xunit;

namespace GearDesign.Tests
{
    public class GearTests
    {
        [Fact]
        public void DefaultGearToleranceStrings()
        {
            gear g = new gear();
            Assert.Equal("±0.01", g.sFpt);
            Assert.Equal("0.029", g.sFp);
            Assert.Equal("0.01", g.sFa);
            Assert.Equal("0.016", g.sFb);
        }

        [Fact]
        public void DefaultGearMeasuringDimensions()
        {
            // z 17, m 2, x 0, 20°: k = round(17·20/180 + 0.5), W = m·cos α·(π(k − 0.5) + z·inv α),
            // the ball 34·sin(π/34)/cos(α + π/34) = 3.47 takes 3.5 from the series.
            gear g = new gear();
            Assert.Equal(2, g.k);
            Assert.Equal(9.333, g.W, 3);
            Assert.Equal(3.5, g.Dm);
            Assert.Equal(38.7568, g.MD, 3);
        }

        [Fact]
        public void InvoluteSeriesAndToleranceRules()
        {
            aDeFine d = new aDeFine();
            foreach (double deg in new[] { 0.5, 20, 37, 60 })
            {
                double a = deg * Math.PI / 180;
                Assert.Equal(a, d.Ainv(d.Inv(a, false)), 12);
            }
            Assert.Equal(Math.Tan(0.5) - 0.5, d.Inv(0.5));
            // GB/T 10095 ranges are (b[k-1], b[k]]; outside them the first or the last range.
            Assert.Equal(10, d.TGetFromArr(aGmodGear.Dtb, 20), 9);
            Assert.Equal(Math.Sqrt(1000), d.TGetFromArr(aGmodGear.Dtb, 20.001), 9);
            Assert.Equal(10, d.TGetFromArr(aGmodGear.Dtb, 1), 9);
            Assert.Equal(Math.Sqrt(8e7), d.TGetFromArr(aGmodGear.Dtb, 20000), 9);
            Assert.Equal(1.25, d.GetArr(aGmodGear.Mw, 1.3));
            Assert.Equal(20, d.TCalFromFive(10, 7), 9);
            // Above 10 μm to a whole μm, from 5 to 10 to 0.5 μm, below 5 to 0.1 μm; in mm.
            Assert.Equal(0.011, d.TGetRoundValue(10.5));
            Assert.Equal(0.01, d.TGetRoundValue(10));
            Assert.Equal(0.0075, d.TGetRoundValue(7.3));
            Assert.Equal(0.0043, d.TGetRoundValue(4.26));
        }
    }
}
