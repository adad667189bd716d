/*
 * Maps a card's kind, minion rank and spell subtype to a shared visual profile, then uses it to
 * tag a UI element with a frame style class or to load card art from Resources. Resolve checks
 * champions first, then looks up a "kind:subtype" key, falling back to the generic spell or minion
 * profile. Profiles are static instances shared by all callers.
 */
using System;
using System.Collections.Generic;
using EcosDelUmbral.Domain;
using UnityEngine;
using UnityEngine.UIElements;

namespace EcosDelUmbral.UI
{
    public static class CardVisualResolver
    {
        /// <summary>
        /// Minion carries a null type label, unlike the other profiles.
        /// </summary>
        private static readonly CardVisualProfile Minion = new CardVisualProfile("MINION", string.Empty, null, "card-minion", true);
        private static readonly CardVisualProfile Champion = new CardVisualProfile("MINION", "CHAMPION", "CAMPEÓN", "card-champion", true);
        private static readonly CardVisualProfile Spell = new CardVisualProfile("SPELL", string.Empty, "HECHIZO", "card-spell", false);
        /// <summary>
        /// Ordinal keys match case-sensitively, so "spell:conjuration" falls back to a generic
        /// profile.
        /// </summary>
        private static readonly Dictionary<string, CardVisualProfile> Profiles = new Dictionary<string, CardVisualProfile>(StringComparer.Ordinal)
        {
            ["SPELL:CONJURATION"] = new CardVisualProfile("SPELL", "CONJURATION", "CONJURO", "card-conjuration", false),
            ["SPELL:ENCHANTMENT"] = new CardVisualProfile("SPELL", "ENCHANTMENT", "EMBRUJO", "card-enchantment", false)
        };

        public static CardVisualProfile Resolve(CardState card)
        {
            // A null card gets the plain minion frame.
            if (card == null) return Minion;
            // Champion rank is checked before the table, but only when kind is exactly "MINION".
            if (card.kind == "MINION" && card.minionRank == "CHAMPION") return Champion;

            // Kind "SPELL" with subtype "ENCHANTMENT" gives "SPELL:ENCHANTMENT"; a spell with null
            // subtype gives "SPELL:", which misses the table and yields the generic Spell profile.
            var key = (card.kind ?? "MINION") + ":" + (card.spellSubtype ?? string.Empty);
            return Profiles.TryGetValue(key, out var profile)
                ? profile
                : card.kind == "SPELL" ? Spell : Minion;
        }

        public static void ApplyFrameClass(VisualElement element, CardState card)
        {
            var profile = Resolve(card);
            element.AddToClassList(profile.FrameClass);
        }

        /// <summary>
        /// Returns true only when art was found; on false the element's background is untouched.
        /// </summary>
        public static bool ApplyLocalArt(VisualElement element, CardState card)
        {
            if (element == null || card == null || string.IsNullOrWhiteSpace(card.id)) return false;
            // Champion rank picks the champion folder here whatever the card's kind.
            var folders = card.minionRank == "CHAMPION"
                ? new[] { "Cards/Champions/" }
                : card.kind == "SPELL"
                    ? new[] { "Cards/Spells/" }
                    : new[] { "Cards/Minions/" };

            foreach (var folder in folders)
            {
                var path = folder + card.id;
                // A sprite is tried first, then a plain texture at the same path, such as
                // "Cards/Spells/" plus the id.
                var sprite = Resources.Load<Sprite>(path);
                if (sprite != null)
                {
                    element.style.backgroundImage = new StyleBackground(sprite);
                    return true;
                }

                var texture = Resources.Load<Texture2D>(path);
                if (texture == null) continue;
                element.style.backgroundImage = new StyleBackground(texture);
                return true;
            }

            return false;
        }
    }
}
