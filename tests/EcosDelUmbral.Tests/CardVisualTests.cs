using System.IO;
using EcosDelUmbral.Domain;
using EcosDelUmbral.UI;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace EcosDelUmbral.Tests
{
    public class CardVisualTests
    {
        /// <summary>
        /// Sets only these four fields, so every other CardState field keeps its default.
        /// </summary>
        private static CardState Card(string kind, string rank = null, string subtype = null, string id = null) =>
            new CardState { id = id, kind = kind, minionRank = rank, spellSubtype = subtype };

        [Fact]
        public void ResolveChoosesTheProfileByKindRankAndSubtype()
        {
            // A MINION of CHAMPION rank takes the champion frame, but a SPELL with the same rank
            // keeps the spell frame.
            Assert.Equal("card-champion", CardVisualResolver.Resolve(Card("MINION", "CHAMPION")).FrameClass);
            Assert.Equal("card-spell", CardVisualResolver.Resolve(Card("SPELL", "CHAMPION")).FrameClass);
            Assert.Equal("card-conjuration", CardVisualResolver.Resolve(Card("SPELL", subtype: "CONJURATION")).FrameClass);
            Assert.Equal("card-enchantment", CardVisualResolver.Resolve(Card("SPELL", subtype: "ENCHANTMENT")).FrameClass);
            // The subtype is matched by case: lowercase "enchantment" falls back to the plain
            // spell frame.
            Assert.Equal("card-spell", CardVisualResolver.Resolve(Card("SPELL", subtype: "enchantment")).FrameClass);
            // A null card and an unknown kind such as RELIC both take the minion frame, whatever
            // their subtype.
            Assert.Equal("card-minion", CardVisualResolver.Resolve(null).FrameClass);
            Assert.Equal("card-minion", CardVisualResolver.Resolve(Card("RELIC", subtype: "CONJURATION")).FrameClass);

            var element = new VisualElement();
            // ApplyFrameClass puts the class that Resolve picks on the element's class list.
            CardVisualResolver.ApplyFrameClass(element, Card("SPELL", subtype: "CONJURATION"));
            Assert.True(element.ClassListContains("card-conjuration"));
        }

        [Fact]
        public void ApplyLocalArtLoadsSpriteOrTextureFromTheCardFolder()
        {
            var data = Directory.CreateTempSubdirectory().FullName;
            Application.dataPath = data;
            var cards = Path.Combine(data, "Resources", "Cards");
            foreach (var folder in new[] { "Minions", "Spells", "Champions" }) Directory.CreateDirectory(Path.Combine(cards, folder));
            // m1.png has a .meta file that marks it as a sprite, while s1.jpg and c1.png have
            // none, so only m1 can load as a Sprite.
            File.WriteAllBytes(Path.Combine(cards, "Minions", "m1.png"), new byte[] { 0 });
            File.WriteAllText(Path.Combine(cards, "Minions", "m1.png.meta"), "TextureImporter:\n  textureType: 8\n");
            File.WriteAllBytes(Path.Combine(cards, "Spells", "s1.jpg"), new byte[] { 0 });
            File.WriteAllBytes(Path.Combine(cards, "Champions", "c1.png"), new byte[] { 0 });

            var minion = new VisualElement();
            Assert.True(CardVisualResolver.ApplyLocalArt(minion, Card("MINION", id: "m1")));
            // The asset's name comes from its file name without the extension, so here it equals
            // the card id.
            Assert.Equal("m1", minion.style.backgroundImage.value.sprite.name);

            var spell = new VisualElement();
            Assert.True(CardVisualResolver.ApplyLocalArt(spell, Card("SPELL", id: "s1")));
            // s1.jpg has no .meta file, so no Sprite is found, and the background holds a
            // Texture2D with no sprite.
            Assert.Null(spell.style.backgroundImage.value.sprite);
            Assert.Equal("s1", spell.style.backgroundImage.value.texture.name);

            // c1 exists only under Champions, so a SPELL of CHAMPION rank must look there for its
            // art.
            Assert.True(CardVisualResolver.ApplyLocalArt(new VisualElement(), Card("SPELL", "CHAMPION", id: "c1")));
            // An id made only of whitespace finds no art and returns false.
            Assert.False(CardVisualResolver.ApplyLocalArt(new VisualElement(), Card("MINION", id: " ")));
            // m1 exists only under Minions, so a SPELL card with that id finds nothing.
            Assert.False(CardVisualResolver.ApplyLocalArt(new VisualElement(), Card("SPELL", id: "m1")));
        }
    }
}
