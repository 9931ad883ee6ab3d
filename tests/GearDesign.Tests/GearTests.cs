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
    }
}
