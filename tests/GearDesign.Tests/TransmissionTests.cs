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

        // An internal pair's tip heights follow the pair that CalT makes, not the teeth the fields held.
        [Theory]
        [InlineData(17, 17)]
        [InlineData(20, 60)]
        public void InternalPairsTipDiameterFollowsTheTeethCalTMakes(double z1, double z2)
        {
            Transmission tr = new Transmission { CalType = 2, Type = false, i = 3, Aw = 41, M = 2, Z1 = z1, Z2 = z2 };
            tr.CalT();
            Assert.Equal(44.1742, tr.G1.Da * 1000, 4);
        }

        // The ring gear's tip stays outside the point where the line of action touches the pinion's base circle.
        [Fact]
        public void RingGearsTipClearsTheInterferenceLimit()
        {
            Transmission tr = new Transmission { CalType = 3, Type = false, M = 2, Z1 = 10, Z2 = 60, X1 = 0, X2 = 0 };
            tr.CalX(true);
            tr.CalT();
            Assert.Equal(50, tr.Aw, 4);
            Assert.Equal(117.836, tr.G2.Da * 1000, 3);
        }
    }
}
