using Interop.Office.Core;
using Xunit;

namespace GearDesign.Tests
{
    public class TransmissionTests
    {
        // External estimate of m: 2·Aw·cosβ/(43 + 14i); internal: 2·Aw·cosβ/(25(i − 1)).
        [Theory]
        [InlineData(1, true, 2, 61, 2, 1.5, 27, 54)]   // 122/71 = 1.72 → 1.5
        [InlineData(1, false, 3, 41, 2, 1.5, 27, 81)]  // 82/50 = 1.64 → 1.5
        [InlineData(2, true, 2, 61, 2, 2, 20, 40)]
        [InlineData(2, false, 3, 41, 2, 2, 20, 60)]
        public void CalTMakesAPairWithTheGivenCentreDistance(byte calType, bool external, double i, double aw, double m,
            double expectedM, double z1, double z2)
        {
            Transmission tr = new Transmission { CalType = calType, Type = external, i = i, Aw = aw, M = m };
            tr.CalT();
            Assert.Equal(expectedM, tr.M);
            Assert.Equal(z1, tr.Z1);
            Assert.Equal(z2, tr.Z2);
            Assert.True(tr.X > 0);

            tr.CalType = 3;
            tr.CalX(true);
            tr.CalT();
            Assert.Equal(aw, tr.Aw, 3);
        }
    }
}
