/*
 * Defines the shared vocabulary for multiplayer rooms: byte-sized enums for modes and statuses,
 * single-bit keys for room and player properties, fixed message codes, and two packed structs of
 * per-player attack and game-state figures.
 */
using System.Runtime.InteropServices;

namespace MPGame
{
    /// <summary>
    /// Values are implicit, so Normal is 0 and Coop3Players is 4; inserting a member mid-list
    /// shifts every later value.
    /// </summary>
    public enum GameMode : byte
    {
        Normal = 0,
        Ranking,
        Arena,
        Coop2Players,
        Coop3Players
    }

    /// <summary>
    /// Each value is a distinct single bit, so several properties can be OR'd into one mask; for
    /// example FloorId | GameMode gives 0x000C.
    /// </summary>
    public enum RoomProperty
    {
        MaxPlayers = 0x0001,
        TeamMode = 0x0002,
        FloorId = 0x0004,
        GameMode = 0x0008,
        Code = 0x0010,
        SuggestedTeam = 0x0020,
        StaminaOption = 0x0040,
        IsPrivate = 0x0080,
        CoopTeam = 0x0100,
        CoopPlayerSlot = 0x0200,
        IsDetailedDisplay = 0x0400
    }

    /// <summary>
    /// Uses the same one-bit-per-key scheme as RoomProperty, so keys combine into a mask.
    /// </summary>
    public enum PlayerProperty
    {
        Status = 0x0001,
        HandicapMode = 0x0002,
        CoopPlayerIndex = 0x0004
    }

    /// <summary>
    /// Values count up from 0 in declaration order (LoadingGame is 3, Started is 7), so reordering
    /// members changes the stored byte.
    /// </summary>
    public enum PlayerStatus : byte
    {
        NotReady = 0,
        CoopTeamSubmitted,
        IsReady,
        LoadingGame,
        WaitingFloorData,
        GettingFloorData,
        WaitingToStart,
        Started
    }

    public enum CoopPlayerStatus : byte
    {
        NotReady = 0,
        SkillThinking,
        WaitSkillFinish,
        SkillEnded,
        MoveGemStart,
        MoveGemFinish,
        AttackSynced,
        ShowFinalDamage,
        EnemyAttackFinish,
        EndWholeRound,
        Ready,
        Disconnected
    }

    /// <summary>
    /// Numbering starts at 1, so default(StaminaOption) is 0 and matches no named member.
    /// </summary>
    public enum StaminaOption : byte
    {
        Normal = 1,
        Casual,
        CoopShare
    }

    public enum TeamMode : byte
    {
        SelfTeam = 0,
        HostTeam,
        SuggestTeam,
        CoopSplit,
        /// <summary>
        /// COUNT is 4, the number of real modes declared before it.
        /// </summary>
        COUNT
    }

    public enum Msg : byte
    {
        /// <summary>
        /// Codes are fixed explicitly from 10 upward, so existing values do not move when members
        /// are added.
        /// </summary>
        Lobby_ChatMessage = 10,

        Lobby_ConfirmPlayerIsReady = 11,

        Lobby_ConfirmPlayerIsReady_Reply = 12,

        Lobby_KickPlayer = 13,

        Game_SyncPlayerAttackData = 14,

        UNUSED_Game_GameVictory = 15, // Not used any more

        Game_SyncPlayerRandomSkillTriggered = 16,

        UNUSED_Game_PlayerDead = 17,

        UNUSED_Game_PlayerRetry = 18, // Not used any more

        Game_SyncPlayerCoopSkillEnd = 19,

        Game_CoopPlayerGameState = 20,

        Game_CoopPlayerMonsterLocked = 21,

        Game_CoopPlayerAtkValue = 22,

        Game_CoopPlayerUseSkill = 23,

        Game_CoopHostPlayerInfo = 24,

        Game_CoopPlayerHealAmount = 25,

        Game_CoopPlayerFinalHealAmount = 26,

        Game_EmojiIcon = 27,

        Game_CoopPlayerStatus = 28,

        Game_CoopPlayerRoundStartUseSkill = 29,
        Game_CoopPlayerRoundStartEvent = 30,

        Game_PlayerGameState = 31,

        /// <summary>
        /// COUNT is one above the highest code, 31.
        /// </summary>
        COUNT = 32
    }

    /// <summary>
    /// Pack = 1 removes padding, so the nine 4-byte fields give exactly 36 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PlayerAttackMessage
    {
        public float progress;
        public float avgCombo;
        public int moveGemRound;
        public int combo;
        public float time;
        public float hpPercentage;
        public float realTime;
        public int timeFlag;
        public int waveCombo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GamePlayerStateMessage
    {
        public int gameId;
        public float completeTime;
        public float combo;
        public long maxDamage;
        public int moveGemRound;
        public float hpPercentage;
        public float realTime;
        public int timeFlag;
        /// <summary>
        /// With Pack = 1, waveCombo follows this byte with no padding, which makes the struct 41
        /// bytes.
        /// </summary>
        public byte playerState;
        public int waveCombo;
    }
}
