/*
 * Checks that the Force and Quality factory methods return objects that hold the level and speed
 * they were given.
 */
using VellaTro.Patmark.EmbossmentKit;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    public class EmbossmentKitTests
    {
        [Fact]
        public void FactoriesKeepTheGivenLevelAndSpeed()
        {
            Assert.Equal(3, Force.Init(3).Level);
            Assert.Equal(40, Quality.InitWithSpeed(40).Speed);
        }
    }
}
