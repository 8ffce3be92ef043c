/*
 * Plain data holders for game server payloads, with no methods of their own. Response wrappers
 * derive from BaseJson and carry a public data field. Their nested Data class mostly derives from
 * BaseData, so endpoint-specific fields sit beside the shared error_message, url and flag fields;
 * only GuildMissionClaim and PartyModeInfo declare a Data without that base. The other classes
 * describe configuration, stages, waves, enemies, loot, rewards and timed events, and they nest
 * into one another by field type. Several fields start at -1, 1, true or string.Empty instead of
 * the type default, and that value stays until something assigns over it.
 */
using System.Collections.Generic;
using UnityEngine;


namespace GameJSON
{
    /// <summary>
    /// Wrapper whose Data adds a single image link to the BaseData fields.
    /// </summary>
    public class UnlimitedFloorShare : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            /// <summary>
            /// Starts as an empty string rather than null, so a fresh instance can be read without
            /// a null check.
            /// </summary>
            public string imageLink = string.Empty;
        }
    }

    public class UrgentFloorUpdate : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            /// <summary>
            /// Has no initializer, so it stays null until assigned; readers must handle a null
            /// array as well as an empty one.
            /// </summary>
            public string[] notification;
        }
    }

    /// <summary>
    /// Not a BaseJson wrapper: it has no data field and no base class, only eight int fields that
    /// all start at zero.
    /// </summary>
    public class IsNewList
    {
        public int dailyCheckin;
        public int dailyCheckinV13;
        public int questionnaire;
        public int missionProgress;
        public int newPackageReward;
        public int newNormalReward;
        public int newMissionReward;
        public int newTimelimitedReward;
    }

    public class FreeDrawChance : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            /// <summary>
            /// Has no initializer, so it stays null until assigned.
            /// </summary>
            public int[] chance;
        }
    }

    public class GuildMissionClaim : BaseJson
    {
        public Data data;

        /// <summary>
        /// Unlike most Data classes here, this one does not derive from BaseData, so it has no
        /// error_message, url or other shared flags.
        /// </summary>
        public class Data
        {
            public int[] cardIds;
            public int[] stackableMonsterIds;
            /// <summary>
            /// Singular name but an array type, like the matching field in CheckinRedeem and
            /// UserRewardList.
            /// </summary>
            public int[] extraStackableMonsterId;
        }
    }

    public class HelperRentOptions
    {
        /// <summary>
        /// Paired with a cost held as a string rather than a number, so any arithmetic on it needs
        /// a parse step first.
        /// </summary>
        public int purchaseType;
        public string cost;
    }

    /// <summary>
    /// 購買的方法，以後會有兩種，一種是鑽石一種是金幣
    /// </summary>
    public class PurchaseOption
    {
        /// <summary>
        /// Carries both a diamonds count and a float price with a currency symbol and product
        /// identifier, so one record can describe either kind of purchase.
        /// </summary>
        public int itemId;
        public int diamonds;
        public string productIdentifier;
        public string currencySymbol;
        public float price;
        public bool shouldDisplay;
    }

    /// <summary>
    /// Status fields such as claimed and expired are ints, not bools, while guildWarItemCanClaim
    /// and claimEnable are bools.
    /// </summary>
    public class Reward
    {
        public string rewardId;
        public int rewardType;
        /// <summary>
        /// Value and extraValue are strings whatever the rewardType, so their meaning and parsing
        /// depend on that type.
        /// </summary>
        public string rewardValue;
        public string title;
        public int claimed;
        public string extraValue;
        public int expired;
        public string category;
        public string categoryValue;

        public bool guildWarItemCanClaim; //工會戰獎勵是否領取

        public string guildWarOwnerName = string.Empty; //工會戰獎勵的擁有者
        public string guildWarOwnerUid = string.Empty; //工會戰獎勵的擁有者ID
        public string guildWarRewardInfo = string.Empty; //工會戰獎勵的字串

        /// <summary>
        /// An int like the other time fields in this namespace, such as the startTime and endTime
        /// pairs.
        /// </summary>
        public int claimedTime;

        /// <summary>
        /// Defaults to 1 rather than 0, so a reward with no explicit quantity still counts as one.
        /// </summary>
        public int rewardQuantity = 1; //獎勵數量 包括獎勵的數量 或者是 卡片召喚書的tier階層

        public int[] monsterIds; //使用道具的數量 或者是 召喚獸ID

        /// <summary>
        /// Defaults to true, so a reward stays claimable unless something sets this field to false.
        /// </summary>
        public bool claimEnable = true; //獎勵是否能被領取
    }

    /// <summary>
    /// Base for most Data payloads; every field except surveyHash has the type default until
    /// assigned.
    /// </summary>
    public class BaseData
    {
        public string error_message;
        public string url;
        public int userSubNameAquired;
        public bool showRateDialog;
        public bool progressMissionComplete;
        public string surveyHash = string.Empty; //是否完成TOS年度滿意度問卷
    }

    /// <summary>
    /// Most switches here are ints rather than bools, while isUseLocalTranslation is a bool that
    /// starts true.
    /// </summary>
    public class Config
    {
        public string patch_url_android;
        public string api_url;
        public string analytics_id;
    
        public string dfp_id;
        public string dfp_android_low;
        public string dfp_android_high;
    
        public int showFacebook;
        public int showTwitter;
        public int showWeibo;
        public int showEmail;

        public int showFeedPublish;
        public int showOpenGraph;
        public int enableAutoOpenGraph;
        public string support_url;
        /// <summary>
        /// No initializer, so it stays null until assigned, like the other array and list fields in
        /// this class.
        /// </summary>
        public string[] acsi;
    
        public List<MenuItem> menuItems;
    
        public int ac_control;
        public int ac_setting;
        /// <summary>
        /// Defaults to 30 rather than zero.
        /// </summary>
        public int ac_count = 30;
    
        public int self_check;
        public int metaps_tracking;
        public int enable_vpon;
        /// <summary>
        /// Defaults to 5 rather than zero.
        /// </summary>
        public int push_after_stage = 5;
        public string photon_app_id = string.Empty;
        public int check_root_device;
        public int check_simulator;

        public string[] patch_url_ios_list;
        public string[] patch_url_android_list;
        public string[] fb_app_event_blacklist;

        /// <summary>
        /// Both sampling percentages start at 100.
        /// </summary>
        public float sample_percentage = 100f;

        public bool isUseLocalTranslation = true;
        
        public float fb_app_event_sample_percentage = 100f;

        public string appsflyer_id = string.Empty;
        public string flurry_id = string.Empty;

        /// <summary>
        /// Recursive through subMenu, so a menu can nest to any depth; subMenu stays null on leaf
        /// items unless assigned.
        /// </summary>
        public class MenuItem
        {
            public string name;
            public string url;
            public bool useWebview;
            public List<MenuItem> subMenu;
            /// <summary>
            /// The English name and URL start empty while name and url start null, so the two pairs
            /// need different empty checks.
            /// </summary>
            public string nameEn = string.Empty;
            public string urlEn = string.Empty;
        }
    }

    public class Stage
    {
        public int stageId;
        /// <summary>
        /// Stages link to neighbors by id through previousStageId and nextStageId rather than by
        /// reference.
        /// </summary>
        public int nextStageId;
        public int zone;
        public int stoneType;
        public string title;
        public int startTime;
        public int endTime;
        public int previousStageId;
        public int typeEnum;
        public string typeValue;
        /// <summary>
        /// Floor is declared outside this namespace block, so its shape is not set here.
        /// </summary>
        public Floor[] floors;

        public int sceneId; //BG场景ID

        public int storyId; //剧情ID

        public int requiredItemId; //需求道具id
        public int requiredItemCollectLimit; //需求道具上限

        public bool showAllFloors;
        public string rewardMessage;
        public int score; //stage类型double exp时的分数
        public string stageLimitations; //stage限制

        public int worldId;

        public int colorIndex; //楼层按钮旁色条颜色序号

        public int stageDisplayType; // 顯示類型（綠／紫）

        public int expressDisplayType; // 速攻-倍増券 ON/OFF

        public int category; // 分類方式(綠／紫)

        public int icon; // The icon in OrangeGacha
    }

    /// <summary>
    /// A wave holds two enemy arrays, conditionEnemies alongside enemies, plus conditionValue,
    /// which starts empty rather than null.
    /// </summary>
    public class Wave
    {
        public bool alert;
        public bool isExtraWave; //是否是Boss
        public int conditionType; //戰鬥開始另外判定需要的条件
        public Enemy[] conditionEnemies;
        public string conditionValue = string.Empty;
        public int effect; //擊破後停止這波時的效果
        public int waveSkillId;
        public Enemy[] enemies; //第n个回合
    }

    public class Enemy
    {
        public int monsterId;
        public int level;
        public int characteristic; //怪物特質
        public Extras extras;
        /// <summary>
        /// Enemy refers to itself through child and nextEnemy, so one enemy can head a linked
        /// chain; both stay null unless assigned.
        /// </summary>
        public Enemy child;
        public int dragonId;
        public LootItem lootItem;
        public float offsetX; //怪物3d上的偏移
        public float offsetY; //怪物3d上的偏移
        public int[] skillList;
        public int positionType; //怪物位置類型
        public int effectType; //攻擊回合的特殊效果類型
        public int isRareAppear; //1:是稀有怪物出現
        public int singlePlayerPVEScore;
        /// <summary>
        /// The four guild war stats start at -1 rather than 0, so zero is a real value distinct
        /// from the initial one.
        /// </summary>
        public int guildWarHp = -1;
        public int guildWarAttack = -1;
        public int guildWarDefense = -1;
        public int guildWarAttackDuration = -1;
        public Enemy nextEnemy;
        public int escapeTurn; //脫逃回合需求
        public string[] personalDialogData; //自定义对话

        /// <summary>
        /// HP, attack, defense and attackDuration start at -1, while initAttackDuration and iconId
        /// start at 0.
        /// </summary>
        public class Extras
        {
            public bool cdLock;
            public int HP = -1;
            public int attack = -1;
            public int defense = -1;
            public int initAttackDuration; //exps 指定初始化第一次攻击回合
            public int attackDuration = -1;
            public int iconId; //ks螢幕上方要顯示的icon
            public bool remainAfterDefeat; //該召喚獸被打倒後是否一定要再抽一次
        }
    }

    public class LootItem
    {
        /// <summary>
        /// Type is a free string, and the remaining fields are read alongside it, such as card or
        /// stackableMonsters.
        /// </summary>
        public string type;
        public int itemId;
        public Card card;
        public int amount;
        public bool isRare;
        public string[] stackableMonsters; //該道具是可重叠的空卡牌時，這邊會指定對應的怪窩ID，打僥倖才用到
        public int dragonId; //怪獸id,interactive道具才用到
        /// <summary>
        /// Starts at -1 rather than 0, which is itself a valid array position.
        /// </summary>
        public int index = -1;
    }

    /// <summary>
    /// Zone別的福袋資訊
    /// </summary>
    public class StageBonus
    {
        /// <summary>
        /// Starts as an empty array rather than null, so a fresh instance can be iterated without a
        /// null check.
        /// </summary>
        public StageBonusItem[] stages = new StageBonusItem[0];
        /// <summary>
        /// Starts at -1 rather than 0.
        /// </summary>
        public int zone = -1;
        public int zoneSeal8; //提示樓層福袋說明UI用
        public int zoneSeal9; //提示樓層福袋說明UI用
    
        public class StageBonusItem
        {
            /// <summary>
            /// Each item has its own startTime and endTime, and stageId starts at -1.
            /// </summary>
            public int bonusType;
            public int startTime;
            public int endTime;
            public int stageId = -1;
            public string title = string.Empty;
            public string secondTitle = string.Empty; //樓層福袋說明UI用
            public string description = string.Empty; //樓層福袋說明UI用
        }
    }

    public class BonusData
    {
        /// <summary>
        /// Type is the only field whose values are listed, and the text fields start empty except
        /// message and secondMessage.
        /// </summary>
        public int type; //0: 鑰匙召喚Bonus獎池, 1:好友抽獎, 2:降臨活動, 3:技能轉蛋, 4:設定arousal_start日期, 5:樓層過關提示商品, 6:樓層過關提示廣告
        public int startTime;
        public int endTime;
        public string imgUrl = string.Empty; //提示商品用的图片來源
        public string message; //提示樓層過關彈跳廣告
        public string secondMessage; //提示樓層過關彈跳廣告
        public string[] eventBonus;
        public int[] specialCharacter;
        public string description = string.Empty; //與bonus details show的文字
        public string displayMessage = string.Empty; //傳給display的文字
    }

    public class BlackHoleBonusInfo
    {
        public int startTime;
        public int endTime;
        /// <summary>
        /// The same floor list is held as int[] here but as string[] in BlackHoleBonus below.
        /// </summary>
        public int[] floorIds;
    }

    public class BlackHoleBonus
    {
        /// <summary>
        /// Unlike BlackHoleBonusInfo, the times here start at -1 rather than 0.
        /// </summary>
        public int startTime = -1;
        public int endTime = -1;
        public string[] floorIds;
    }

    public class TOSClubInfo
    {
        public int star;
    }

    public class VotingData
    {
        /// <summary>
        /// All three ints start at -1 and the url starts empty.
        /// </summary>
        public int startTime = -1;
        public int endTime = -1;
        public int voteId = -1;
        public string url = string.Empty;
    }

    public class BingoEventInfo
    {
        /// <summary>
        /// Besides enable and the winner flag, it holds a time window, a displayNumber array and
        /// three strings that start empty.
        /// </summary>
        public bool enable;
        public bool isBingoEventWinner;
        public int startTime;
        public int endTime;
        public int[] displayNumber;
        public string imgUrl = string.Empty;
        public string url = string.Empty;
        public string message = string.Empty;
    }

    public class AdButtonInfo
    {
        /// <summary>
        /// The start and end times start at 0, while the three strings start empty.
        /// </summary>
        public int startTime;
        public int endTime;
        public string linkUrl = string.Empty;
        public string imageUrl = string.Empty;
        public string dialogMessage = string.Empty;
    }

    public class ExpressInfo
    {
        /// <summary>
        /// Each of the three lists pairs with its own update time that starts at -1; the field
        /// names are used as they stand.
        /// </summary>
        public string[] topLeader;
        public int topLeadersLastUpdateTIme = -1;

        public string[] topMonsters;
        public int topMonstersLastUpdateTIme = -1;

        public string[] topNurtures;
        public int topNurturesLastUpdateTIme = -1;
    }

    public class LoginLogoInfo
    {
        public int startTime;
        public int endTime;
        public int logoType;
    }

    public class PartyModeBasic
    {
        /// <summary>
        /// Enable is an int, not a bool. The class holds two time windows, a general one and a
        /// battle one.
        /// </summary>
        public int enable;
        public int startTime;
        public int endTime;
        public int battleStartTime;
        public int battleEndTime;
        public int partyGpId = -1;
    }

    public class PartyModeInfo : BaseJson
    {
        public Data data;
        
        /// <summary>
        /// Does not derive from BaseData, unlike most Data classes in this file.
        /// </summary>
        public class Data
        {
            public string imgUrl = string.Empty;
            public string activityRecordMsg = string.Empty;
            public string activityMsg = string.Empty;
            public int partyId = -1;
            public PartyGroupList[] partyGpList;
            public int activityUpdateTime;
            public int activityHistoryUpdateTime;
            /// <summary>
            /// History and top list are held as string arrays, not as the ActivityHistory or
            /// ActivityGpTopList types declared below.
            /// </summary>
            public string[] activityHistory;
            public string[] activityGpTopList;
            public int totalCount;
            /// <summary>
            /// The three score settings start at 1000, 100 and 300 rather than zero.
            /// </summary>
            public int waveBaseScore = 1000; //地圖上怪物基本分數
            public int wavePenaltyScore = 100; //波次懲罰分數
            public int retrieveScore = 300; //奪回玻璃斷片扣除分數
        }
    }

    public class PartyInfo
    {
        public int firstKillScore;
    }

    public class PartyGroupList
    {
        /// <summary>
        /// Starts at -1 rather than 0.
        /// </summary>
        public int gpId = -1;
        public int score;
        /// <summary>
        /// One string rather than an array, so any list held in it needs parsing.
        /// </summary>
        public string completedMonsterIds = string.Empty; //討伐BOSS怪物排名
        public int validCount;
        public int totalCount;
        public int bonus;
    }

    public class ActivityHistory
    {
        public int floorId;
        public int score;
    }

    public class ActivityGpTopList
    {
        public int partyGpId = -1;
        public string userName = string.Empty;
        /// <summary>
        /// Besides this count, each entry has a score, a group id that starts at -1 and a name that
        /// starts empty.
        /// </summary>
        public int stageCompleteCount; //全滅次數
        public int score;
    }

    public class TokenExchangeMonsterEventInfo
    {
        /// <summary>
        /// Monster limit, time window and an empty-by-default display message.
        /// </summary>
        public int monsterLimit;
        public int startTime;
        public int endTime;
        public string displayMessage = string.Empty;
    }

    /// <summary>
    /// 戰場兌換資訊取得
    /// </summary>
    public class TokenExchangeMonster : BaseJson
    {
        /// <summary>
        /// Wrapper whose Data adds an array of card ids to the BaseData fields.
        /// </summary>
        public Data data;
        
        public class Data : BaseData
        {
            public int[] cardIds;
        }
    }

    public class UserReturnRewardData
    {
        /// <summary>
        /// Both type and value are present, and value is a string, so its parsing depends on type.
        /// </summary>
        public int id;
        public int type;
        public string title = string.Empty;
        public string value = string.Empty;
    }
    
    public class FloorScoreRewardInfo
    {
        public int floorId;
        /// <summary>
        /// Held as one string per floor, starting empty.
        /// </summary>
        public string reward = string.Empty;
    }

    public class MapSystem
    {
        public int startTime;
        public int endTime;
        /// <summary>
        /// A time window with one int selecting the map type.
        /// </summary>
        public int mapType;
    }

    /// <summary>
    /// TOS新簽到頁
    /// </summary>
    public class CheckinRedeem : BaseJson
    {
        /// <summary>
        /// Same three arrays as GuildMissionClaim.Data, but this Data derives from BaseData.
        /// </summary>
        public Data data;

        public class Data : BaseData
        {
            public int[] cardIds;
            public int[] stackableMonsterIds;
            public int[] extraStackableMonsterId;
        }
    }

    /// <summary>
    /// 合成判斷
    /// </summary>
    public class CraftWeaponPreview : BaseJson
    {
        public Data data;
        
        public class Data : BaseData
        {
            /// <summary>
            /// The preview returns one id, while CraftWeaponMerge returns a differently named one.
            /// </summary>
            public int outputFeverId;
        }
    }

    /// <summary>
    /// Craft Weapon合成用的Class
    /// </summary>
    public class CraftWeaponMerge : BaseJson
    {
        public Data data;
        
        public class Data : BaseData
        {
            /// <summary>
            /// Holds the single craft id produced by the merge.
            /// </summary>
            public int outputCraftId;
        }
    }

    public class EventScoreInfo : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            /// <summary>
            /// Starts as an empty string rather than null.
            /// </summary>
            public string scoreMsg = string.Empty;
        }
    }

    public class SinglePlayerPVELoginData
    {
        /// <summary>
        /// Same shape as BudoLoginData except missionEnable for battleEnable and the extra bonus
        /// array.
        /// </summary>
        public string imgUrl = string.Empty;
        public bool rewardEnable;
        public bool missionEnable;
        public bool started;
        public string message = string.Empty;
        /// <summary>
        /// Element type is declared outside this namespace block, and the array stays null until
        /// assigned.
        /// </summary>
        public SinglePlayerPVEBonus[] bonus;
    }

    public class BudoLoginData
    {
        public string imgUrl = string.Empty;
        public bool rewardEnable;
        public bool battleEnable;
        public bool started;
        public string message = string.Empty;
    }

    public class UserRewardList : BaseJson
    {
        public Data data;

        /// <summary>
        /// Sits on the wrapper beside data rather than inside Data, so it is read from the wrapper
        /// directly.
        /// </summary>
        public ArenaUser arenaUser;

        /// <summary>
        /// Holds both card and card id results plus claim counters; as ints, claimed and the
        /// compensation fields start at 0.
        /// </summary>
        public class Data : BaseData
        {
            public Reward[] rewards;
            public Card card;
            public int[] cardIds;
            public int claimedSoul;
            public int diamondCompensated;
            public int claimed;
            public int cardCompensated;
            public int[] stackableMonsterIds;
            public int[] extraStackableMonsterId;
            public int itemAmount;
            public int machineEffectType;
            public int[] monsterIds;
            public string[] claimedMonster;
        }
    }
}
