/*
 * Immutable bundle of what a card frame displays: kind, subtype, type label, style class name, and
 * whether a power value is shown.
 */
using EcosDelUmbral.Domain;

namespace EcosDelUmbral.UI
{
    public sealed class CardVisualProfile
    {
        public string Kind { get; }
        public string Subtype { get; }
        public string TypeLabel { get; }
        public string FrameClass { get; }
        public bool ShowsPower { get; }

        public CardVisualProfile(string kind, string subtype, string typeLabel, string frameClass, bool showsPower)
        {
            Kind = kind;
            // A null subtype is stored as empty, so readers never see null.
            Subtype = subtype ?? string.Empty;
            TypeLabel = typeLabel;
            FrameClass = frameClass;
            ShowsPower = showsPower;
        }
    }
}
