/*
 * Data shapes for the JSON exchanged with the game server: responses, outgoing request bodies and
 * the match snapshot they carry. Response classes pair an ok flag, a data payload and a sessionId,
 * while the classes named Intent are request bodies, several of which carry a csrfToken. All are
 * [Serializable] classes with public fields, the form Unity's JsonUtility reads and writes. Each
 * field name must therefore match its JSON key exactly, and renaming one leaves that value at its
 * default. MatchState nests LaneState, CardState, CardEffectState, GameEventState and MatchResult
 * to describe a whole match at one version.
 */
using System;

namespace EcosDelUmbral.Domain
{
    [Serializable] public sealed class MatchEnvelope { public bool ok; public MatchState data; public string sessionId; }
    /// <summary>
    /// Same ok/data/sessionId shape as the success envelopes, with the payload typed as
    /// ApiErrorData instead.
    /// </summary>
    [Serializable] public sealed class ApiErrorEnvelope { public bool ok; public ApiErrorData data; public string sessionId; }
    /// <summary>
    /// Holds only sessionId, so it can take the session id from a body without knowing the payload
    /// type.
    /// </summary>
    [Serializable] public sealed class SessionEnvelope { public string sessionId; }
    [Serializable] public sealed class CardCatalogEnvelope { public bool ok; public CardCatalogData data; public string sessionId; }
    /// <summary>
    /// cards are full CardState records, while deck is a plain string array.
    /// </summary>
    [Serializable] public sealed class CardCatalogData { public CardState[] cards; public string[] deck; }
    [Serializable] public sealed class DeckValidationEnvelope { public bool ok; public DeckValidationData data; public string sessionId; }
    [Serializable] public sealed class DeckValidationData { public bool valid; public string message; }
    [Serializable] public sealed class DeckIntent { public string[] cardIds; }
    /// <summary>
    /// The csrfToken arrives with the user record. It is the value the csrfToken fields on the
    /// intents below are shaped to carry.
    /// </summary>
    [Serializable] public sealed class AuthUser { public int id; public string displayName; public string csrfToken; }
    [Serializable] public sealed class AuthSessionEnvelope { public bool ok; public AuthSessionData data; public string sessionId; }
    [Serializable] public sealed class AuthSessionData { public AuthUser user; }
    [Serializable] public sealed class AuthUserEnvelope { public bool ok; public AuthUser data; public string sessionId; }
    [Serializable] public sealed class MessageEnvelope { public bool ok; public MessageData data; public string sessionId; }
    /// <summary>
    /// verificationRequired and loggedOut stay false when the body leaves them out.
    /// </summary>
    [Serializable] public sealed class MessageData { public string message; public bool verificationRequired; public bool loggedOut; }
    [Serializable] public sealed class LoginIntent { public string email; public string password; }
    [Serializable] public sealed class RegisterIntent { public string email; public string displayName; public string password; }
    [Serializable] public sealed class EmailIntent { public string email; }
    [Serializable] public sealed class VerificationCodeIntent { public string email; public string code; }
    [Serializable] public sealed class CsrfIntent { public string csrfToken; }
    [Serializable] public sealed class SocialOverviewEnvelope { public bool ok; public SocialOverviewData data; public string sessionId; }
    [Serializable] public sealed class SocialOverviewData { public SocialItem[] friends; public SocialItem[] received; public SocialItem[] sent; }
    /// <summary>
    /// Every field is a string, including id and is_online, and the snake_case names mirror the
    /// JSON keys. ChatConversationData, by contrast, uses typed int and bool fields.
    /// </summary>
    [Serializable] public sealed class SocialItem { public string id; public string requested_by; public string user_id; public string status; public string display_name; public string direction; public string is_online; }
    /// <summary>
    /// One body serves several social operations chosen by the action string. friendshipId is an
    /// int, while SocialItem.id is a string.
    /// </summary>
    [Serializable] public sealed class SocialActionIntent { public string csrfToken; public string action; public string displayName; public int friendshipId; }
    [Serializable] public sealed class ChatConversationsEnvelope { public bool ok; public ChatConversationsData data; public string sessionId; }
    [Serializable] public sealed class ChatConversationsData { public ChatConversationData[] conversations; }
    [Serializable] public sealed class ChatConversationData { public int friendUserId; public string displayName; public bool isOnline; public string lastMessage; public string lastMessageAt; public int unreadCount; }
    [Serializable] public sealed class ChatMessagesEnvelope { public bool ok; public ChatMessagesData data; public string sessionId; }
    /// <summary>
    /// nextAfterId is a long like ChatMessageData.id. hasMoreOlder reports whether earlier messages
    /// remain beyond this page.
    /// </summary>
    [Serializable] public sealed class ChatMessagesData { public int friendUserId; public ChatMessageData[] messages; public long nextAfterId; public bool hasMoreOlder; public int limit; }
    [Serializable] public sealed class ChatMessageEnvelope { public bool ok; public ChatMessageData data; public string sessionId; }
    [Serializable] public sealed class ChatMessageData { public long id; public int senderUserId; public int recipientUserId; public string message; public string createdAt; public bool isMine; public string readAt; }
    /// <summary>
    /// afterId and beforeId are strings here even though message ids are longs elsewhere.
    /// </summary>
    [Serializable] public sealed class ChatMessagesIntent { public int friendUserId; public string afterId; public string beforeId; public int limit; }
    [Serializable] public sealed class SendChatMessageIntent { public string csrfToken; public int recipientUserId; public string message; }
    [Serializable] public sealed class MarkChatReadEnvelope { public bool ok; public MarkChatReadData data; public string sessionId; }
    [Serializable] public sealed class MarkChatReadData { public int friendUserId; public long throughMessageId; public int markedCount; }
    /// <summary>
    /// throughMessageId has the same long type as ChatMessageData.id. MarkChatReadData.markedCount
    /// reports how many messages the call covered.
    /// </summary>
    [Serializable] public sealed class MarkChatReadIntent { public string csrfToken; public int friendUserId; public long throughMessageId; }
    [Serializable] public sealed class ChallengeOverviewEnvelope { public bool ok; public ChallengeOverviewData data; public string sessionId; }
    [Serializable] public sealed class ChallengeOverviewData { public ChallengeItem[] challenges; }
    /// <summary>
    /// Ids, counts and timestamps all arrive as strings here. ChallengeActionData returns typed int
    /// and bool equivalents.
    /// </summary>
    [Serializable] public sealed class ChallengeItem { public string id; public string status; public string challenger_user_id; public string challenged_user_id; public string match_id; public string expires_at; public string match_public_id; public string match_status; public string ready_count; public string challenger_name; public string challenged_name; }
    [Serializable] public sealed class ChallengeActionEnvelope { public bool ok; public ChallengeActionData data; public string sessionId; }
    [Serializable] public sealed class ChallengeActionData { public int challengeId; public int readyCount; public bool bothReady; public bool cancelled; public bool updated; public string matchId; }
    /// <summary>
    /// The action string selects the challenge operation. The deck is a string array, like
    /// DeckIntent.cardIds.
    /// </summary>
    [Serializable] public sealed class ChallengeActionIntent { public string csrfToken; public string action; public int friendUserId; public int challengeId; public string[] deck; }
    /// <summary>
    /// messageParams is an array of key/value pairs rather than a dictionary, because JsonUtility
    /// cannot serialize dictionaries.
    /// </summary>
    [Serializable] public sealed class ApiErrorData { public string message; public string code; public MessageParam[] messageParams; }
    [Serializable] public sealed class MessageParam { public string key; public string value; }
    [Serializable] public sealed class MatchFeedbackEnvelope { public bool ok; public MatchFeedbackData data; public string sessionId; }
    [Serializable]
    public sealed class MatchFeedbackData {
        public string summary;
        public string outcome;
        public string[] strengths;
        public MatchFeedbackImprovement[] improvements;
        public string[] nextMatchPlan;
        public MatchFeedbackMechanicsObservation[] mechanicsObservations;
        public string disclaimer;
        public string generatedAt;
        public string source;
    }
    [Serializable] public sealed class MatchFeedbackImprovement { public string area; public string advice; }
    /// <summary>
    /// confidence is a free-form string, not a number.
    /// </summary>
    [Serializable] public sealed class MatchFeedbackMechanicsObservation { public string signal; public string suggestion; public string confidence; }
    [Serializable] public sealed class MatchFeedbackIntent { public string matchId; }
    [Serializable] public sealed class PvpMatchFeedbackIntent { public string matchId; public string csrfToken; }
    [Serializable]
    public sealed class MatchState {
        public string matchId;
        /// <summary>
        /// This is the value echoed back in MatchIntent.version and PlayCardIntent.version.
        /// </summary>
        public int version;
        public int round;
        public int pulse;
        public int enemyPulse;
        public int fracture;
        public int enemyFracture;
        public int deckCount;
        public int enemyDeckCount;
        public CardState[] hand;
        /// <summary>
        /// One LaneState per lane, each holding separate card arrays for both sides.
        /// </summary>
        public LaneState[] lanes;
        public Territories.TerritoryState[] territories;
        public bool gameOver;
        public string message;
        public string opponentMode;
        public int turnLimitSeconds;
        /// <summary>
        /// turnDeadline is a long timestamp, while turnLimitSeconds is a duration in seconds.
        /// </summary>
        public long turnDeadline;
        public bool busy;
        public bool online;
        public string localName;
        public string enemyName;
        public int enchantmentLimitPerPlayerTerritory;
        public GameEventState[] events;
        public MatchResult result;
    }

    [Serializable]
    public sealed class MatchResult {
        public int playerWins;
        public int enemyWins;
        public string winner;
        public string reason;
    }

    [Serializable]
    public sealed class LaneState {
        public CardState[] player;
        public CardState[] enemy;
    }

    [Serializable]
    public sealed class CardState {
        public string id;
        public string uid;
        public string name;
        public string kind;
        public string minionSubtype;
        public string minionRank;
        public string spellSubtype;
        public string temporalMode;
        public string targetType;
        public int cost;
        public int power;
        public int effectivePower;
        public int powerModifier;
        public int temporaryPowerModifier;
        public int delay;
        public int remaining;
        public int playedAtVersion;
        public int enteredPastAtVersion;
        public string timeline;
        public string glyph;
        public string art;
        public string text;
        public string owner;
        public CardEffectState[] effects;

        /// <summary>
        /// Reads power when owner is null or empty, otherwise effectivePower. For example, with
        /// power 3 and effectivePower 5, a card whose owner is empty shows 3 and a card with any
        /// owner shows 5. Being a property, it is not part of the serialized JSON.
        /// </summary>
        public int DisplayPower => string.IsNullOrEmpty(owner) ? power : effectivePower;
    }

    [Serializable]
    public sealed class GameEventState {
        public string type;
        public string reason;
        public string cardUid;
        public string cardId;
        public string owner;
        public int territoryId;
        public int amount;
        public int remaining;
        public string effectKey;
        public int duration;
        public int from;
        public int to;
    }

    [Serializable]
    public sealed class CardEffectState {
        public string key;
        public string trigger;
        public int amount;
        public int charges;
        public int durationRounds;
        public int remaining;
        public bool excludeSelf;
    }

    /// <summary>
    /// useTestDeck defaults to false when not set.
    /// </summary>
    [Serializable] public sealed class CreateMatchIntent { public string opponentMode; public bool useTestDeck; }
    [Serializable] public sealed class MatchIntent { public string matchId; public int version; }
    /// <summary>
    /// territoryId is an int matching GameEventState.territoryId, and targetCardUid names another
    /// card by its uid.
    /// </summary>
    [Serializable] public sealed class PlayCardIntent { public string matchId; public int version; public string cardUid; public int territoryId; public string targetCardUid; }
    /// <summary>
    /// Unlike MatchIntent and PlayCardIntent, this body carries a csrfToken and no version.
    /// </summary>
    [Serializable] public sealed class SurrenderIntent { public string csrfToken; public string matchId; }
}
