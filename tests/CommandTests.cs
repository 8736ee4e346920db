using UnityEngine;
using Xunit;

namespace PeldaFen.Tests
{
    public class CommandTests
    {
        [Fact]
        public void BlendShapeCommandSetsTheWeightOnTheFace()
        {
            using (var player = new Harness())
            {
                player.Connect();
                player.Send("B2,40\n");
                var face = Harness.Find<SkinnedMeshRenderer>("bertil");
                Assert.True(Harness.Until(() => face.GetBlendShapeWeight(2) == 40f));
            }
        }
    }
}
