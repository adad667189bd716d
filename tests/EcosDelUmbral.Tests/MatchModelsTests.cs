/*
 * Checks that the match and social envelope types parse through JsonUtility, which matches public
 * fields by exact name, including nested hands, effects, lanes, territories, events and results.
 * It also checks which of a card's two power values DisplayPower returns.
 */
using EcosDelUmbral.Domain;
using UnityEngine;
using Xunit;

namespace EcosDelUmbral.Tests
{
    public class MatchModelsTests
    {
        [Fact]
        public void MatchEnvelopeParsesWithJsonUtility()
        {
            const string json = "{\"ok\":true,\"sessionId\":\"s-1\",\"data\":{\"matchId\":\"m-7\",\"version\":3," +
                "\"hand\":[{\"id\":\"c1\",\"kind\":\"SPELL\",\"power\":2,\"effects\":[{\"key\":\"burn\",\"amount\":1}]}]," +
                "\"lanes\":[{\"player\":[{\"uid\":\"u1\",\"owner\":\"player\"}],\"enemy\":[]}]," +
                "\"territories\":[{\"id\":2}],\"events\":[{\"type\":\"PLAY\",\"territoryId\":2}]," +
                "\"result\":{\"playerWins\":1,\"winner\":\"player\"},\"Round\":9}}";
            var envelope = JsonUtility.FromJson<MatchEnvelope>(json);

            Assert.True(envelope.ok);
            Assert.Equal("s-1", envelope.sessionId);
            Assert.Equal(3, envelope.data.version);
            // The JSON key is "Round" with a capital R, and fields are matched by case, so round
            // keeps its default of 0.
            Assert.Equal(0, envelope.data.round);
            Assert.Equal("burn", envelope.data.hand[0].effects[0].key);
            Assert.Equal("player", envelope.data.lanes[0].player[0].owner);
            // An empty JSON array gives an empty array, not null.
            Assert.Empty(envelope.data.lanes[0].enemy);
            // Both sides are 2 here: the event's territoryId matches the id of the territory
            // listed in the same match.
            Assert.Equal(envelope.data.events[0].territoryId, envelope.data.territories[0].id);
            Assert.Equal("player", envelope.data.result.winner);

            var social = JsonUtility.FromJson<SocialOverviewEnvelope>("{\"ok\":true,\"data\":{\"friends\":[{\"id\":\"4\",\"is_online\":\"1\"}]}}");
            // is_online arrives as the string "1", and the field keeps it as that string.
            Assert.Equal("1", social.data.friends[0].is_online);
        }

        [Fact]
        public void DisplayPowerUsesEffectivePowerOnlyForOwnedCards()
        {
            // With no owner set, DisplayPower gives the base power, 2. With owner "enemy", it
            // gives effectivePower, 5.
            Assert.Equal(2, new CardState { power = 2, effectivePower = 5 }.DisplayPower);
            Assert.Equal(5, new CardState { power = 2, effectivePower = 5, owner = "enemy" }.DisplayPower);
        }
    }
}
