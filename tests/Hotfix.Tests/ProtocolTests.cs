/*
 * Round-trips an Actor_EnterSpaceWar message through the Google.Protobuf wire format and checks
 * that every scalar, string and repeated field comes back unchanged. The message is serialized
 * through a CodedOutputStream into a MemoryStream, and the resulting bytes are parsed back with
 * the generated Parser.
 */
using System.IO;
using ETHotfix;
using Google.Protobuf;
using Xunit;

namespace Hotfix.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void EnterSpaceWarSurvivesAByteRoundTrip()
        {
            var message = new Actor_EnterSpaceWar
            {
                State = 2,
                MainPersonGold = 12345678901L,
                MainPersonRedDiamond = 250L,
                WaitTime = -1,
                OnlineCount = 300,
                Icon = "http://127.0.0.1/head.png",
                NickName = "玩家一",
                RpcId = 7,
                Message = "ok",
                ActorId = 99L,
            };
            // The first seat sets every field and has three cards, so the repeated Cards field
            // inside a repeated message is exercised.
            var seat = new SpaceWardPostionData { Postion = 1, TotalBetGold = 5000L, MyBetRedDiamond = 20L, Type = 3L };
            seat.Cards.Add(103);
            seat.Cards.Add(213);
            seat.Cards.Add(412);
            message.SpaceWardData.Add(seat);
            // The second seat sets only Postion, and every other field keeps its default, so the
            // test also covers a nested message whose Cards list is empty.
            message.SpaceWardData.Add(new SpaceWardPostionData { Postion = 2 });

            var stream = new MemoryStream();
            var output = new CodedOutputStream(stream);
            message.WriteTo(output);
            // CodedOutputStream buffers its writes, so without Flush the MemoryStream could hold
            // fewer bytes than were written.
            output.Flush();
            byte[] bytes = stream.ToArray();
            // This confirms that CalculateSize agrees with what WriteTo actually produced.
            Assert.Equal(message.CalculateSize(), bytes.Length);

            Actor_EnterSpaceWar copy = Actor_EnterSpaceWar.Parser.ParseFrom(bytes, 0, bytes.Length);

            Assert.Equal(2, copy.State);
            Assert.Equal(12345678901L, copy.MainPersonGold);
            Assert.Equal(250L, copy.MainPersonRedDiamond);
            Assert.Equal(-1, copy.WaitTime);
            Assert.Equal(300, copy.OnlineCount);
            Assert.Equal("http://127.0.0.1/head.png", copy.Icon);
            Assert.Equal("玩家一", copy.NickName);
            Assert.Equal(7, copy.RpcId);
            Assert.Equal("ok", copy.Message);
            Assert.Equal(99L, copy.ActorId);
            Assert.Equal(2, copy.SpaceWardData.Count);
            Assert.Equal(1, copy.SpaceWardData[0].Postion);
            Assert.Equal(new[] { 103, 213, 412 }, copy.SpaceWardData[0].Cards);
            Assert.Equal(5000L, copy.SpaceWardData[0].TotalBetGold);
            Assert.Equal(20L, copy.SpaceWardData[0].MyBetRedDiamond);
            Assert.Equal(3L, copy.SpaceWardData[0].Type);
            Assert.Equal(2, copy.SpaceWardData[1].Postion);
            Assert.Empty(copy.SpaceWardData[1].Cards);
        }
    }
}
