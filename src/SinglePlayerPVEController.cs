/*
 * Lazily created singleton that holds single-player PVE state for the session. Login data fills
 * the flags, banner and bonus through SetPVEInfo. A reward-list response fills the score and
 * reward items through SetRewardList, which the reward list view later reads. At the end of a
 * battle, setEndGameWaveInfo builds a per-wave HP and damage summary string from the current floor
 * and the live battle enemies, and getEndGameWaveInfo returns it. The ranking floor is set
 * explicitly by setRankingFloor, and GetFloorList also overwrites it as a side effect.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SinglePlayerPVEController
{
    private static SinglePlayerPVEController myInstance = null;

    public GameJSON.SinglePlayerPVEBonus[] pveBonus;
    private bool _started;
    private bool _isRewardEnabled;
    private bool _isMissionEnabled;
    private Floor rankingRepresentationFloor;
    public int totalSinglePlayerPVEScore;
    public SinglePlayerPVERewardItem[] rewardAvailable;
    public string bannerURL = string.Empty;
    public string bannerMessage = string.Empty;
    private string _eventMessage = string.Empty;
    private string endGameWaveInfo = string.Empty;
    public string facebookFloorCompleteShareURL = string.Empty;

    /// <summary>
    /// Creates the single instance on first call. Every later call returns that same object, so all
    /// fields act as shared global state.
    /// </summary>
    public static SinglePlayerPVEController getInstance()
    {
        if (myInstance == null)
        {
            myInstance = new SinglePlayerPVEController();
        }
        return myInstance;
    }

    public void SetPVEInfo(GameJSON.Login.Data loginData)
    {
        GameJSON.SinglePlayerPVELoginData pveData = loginData.singlePlayerPVE;
        // When the login payload has no PVE section, every field keeps its previous value.
        if (pveData != null)
        {
            started = pveData.started;
            isRewardEnabled = pveData.rewardEnable;
            isMissionEnabled = pveData.missionEnable;
            bannerURL = pveData.imgUrl;
            bannerMessage = pveData.message;
            // The banner image is only requested when a URL arrived. This runs after bannerURL is
            // assigned, so the download can read it.
            if (!string.IsNullOrEmpty(bannerURL))
            {
                SinglePlayerPVEAdsSlidePanel.DownloadImage();
            }
            // A null bonus array leaves any previously stored bonus in place instead of clearing
            // it.
            if (pveData.bonus != null)
            {
                pveBonus = pveData.bonus;
            }
        }
    }

    public bool started
    {
        get { return _started; }
        set { _started = value; }
    }

    public bool isRewardEnabled
    {
        get { return _isRewardEnabled; }
        set { _isRewardEnabled = value; }
    }

    public bool isMissionEnabled
    {
        get { return _isMissionEnabled; }
        set { _isMissionEnabled = value; }
    }

    public string eventMessage
    {
        get { return _eventMessage; }
        set { _eventMessage = value; }
    }

    public Floor getRankingFloor()
    {
        return rankingRepresentationFloor;
    }

    /// <summary>
    /// Builds a stand-alone Floor only for showing in rankings. Its floorId is fixed at 0, and only
    /// the stage ID, title and icon monster are filled.
    /// </summary>
    public void setRankingFloor(int stageID, string stageName, int floorIconMonsterID)
    {
        GameJSON.Floor floorJson = new GameJSON.Floor();
        floorJson.stageId = stageID;
        floorJson.floorId = 0;
        floorJson.title = stageName;
        floorJson.monsterId = floorIconMonsterID;
        rankingRepresentationFloor = new Floor(floorJson);
    }

    /// <summary>
    /// Flattens every floor of every stage in zone 20 into one map keyed by floorId. Dictionary.Add
    /// throws if two floors share a floorId.
    /// </summary>
    public Dictionary<int, Floor> GetFloorList()
    {
        Dictionary<int, Floor> floors = new Dictionary<int, Floor>();
        foreach (KeyValuePair<int, Stage> stagePair in Game.database.zones[20].stages)
        {
            foreach (KeyValuePair<int, Floor> floorPair in stagePair.Value.floors)
            {
                floors.Add(floorPair.Value.floorId, floorPair.Value);
                // This overwrites the ranking floor on every iteration, so after the loops it
                // holds the last floor enumerated.
                rankingRepresentationFloor = floorPair.Value;
            }
        }
        return floors;
    }

    public bool isSinglePlayerPVE
    {
        get
        {
            // Arena and arena-dan gameplay take precedence, so they report false even if the
            // current zone type matches.
            if (ArenaManager.GetInstance().isArenaGamePlay || ArenaManager.GetInstance().isArenaDanGamePlay)
            {
                return false;
            }
            return Game.runtimeData.currentZone.type == Zone.Type.SINGLE_PLAYER_PVE;
        }
    }

    /// <summary>
    /// Writes one entry per enemy as "hp-damage", joins a wave's entries with '#', and ends each
    /// wave with ','. Damage is rounded up. Waves before endGameWaveIndex report hp 0. Waves after
    /// it report the enemy's full HP from floor data. The ending wave reads live HP from
    /// Labyrinth.BattleZoneEnemy. Example: wave 0 with damages 100.2 and 50, then wave 1 (the end
    /// wave) with one live enemy at 30.7 HP and 10 damage, gives "0-101#0-50,30-10,". Each wave
    /// keeps a trailing comma. enemiesDamageInEachWaves must have an entry for every wave and enemy
    /// index.
    /// </summary>
    public void setEndGameWaveInfo(OBDEZA.MFloatArray[] enemiesDamageInEachWaves, int endGameWaveIndex, ref bool currentWaveMonsterIsDead)
    {
        StringBuilder waveInfo = new StringBuilder();
        for (int waveIndex = 0; waveIndex < Game.runtimeData.currentFloor.waves.Count; waveIndex++)
        {
            List<Enemy> enemies = Game.runtimeData.currentFloor.waves[waveIndex].enemies;
            if (waveIndex < endGameWaveIndex)
            {
                for (int enemyIndex = 0; enemyIndex < enemies.Count; enemyIndex++)
                {
                    waveInfo.Append("0-");
                    waveInfo.Append(Mathf.CeilToInt(enemiesDamageInEachWaves[waveIndex][enemyIndex]).ToString());
                    if (enemyIndex != enemies.Count - 1)
                    {
                        waveInfo.Append('#');
                    }
                }
                waveInfo.Append(',');
            }
            else if (waveIndex > endGameWaveIndex)
            {
                for (int enemyIndex = 0; enemyIndex < enemies.Count; enemyIndex++)
                {
                    waveInfo.Append(enemies[enemyIndex].HP + "-");
                    waveInfo.Append(Mathf.CeilToInt(enemiesDamageInEachWaves[waveIndex][enemyIndex]).ToString());
                    if (enemyIndex != enemies.Count - 1)
                    {
                        waveInfo.Append('#');
                    }
                }
                waveInfo.Append(',');
            }
            else
            {
                // Each match moves the start of the next search forward by one, so entries already
                // passed over are not scanned again.
                int battleEnemyStart = 0;
                for (int enemyIndex = 0; enemyIndex < enemies.Count; enemyIndex++)
                {
                    bool found = false;
                    for (int battleIndex = battleEnemyStart; battleIndex < Labyrinth.BattleZoneEnemy.Count; battleIndex++)
                    {
                        // Battle enemies are matched to floor enemies by monsterIndex, not by
                        // their position in the list.
                        if (Labyrinth.BattleZoneEnemy[battleIndex].mData.monsterIndex == enemyIndex)
                        {
                            int currentHp = Mathf.FloorToInt(Labyrinth.BattleZoneEnemy[battleIndex].mData.mCurrentHP);
                            waveInfo.Append(currentHp + "-");
                            waveInfo.Append(Mathf.CeilToInt(enemiesDamageInEachWaves[waveIndex][enemyIndex]).ToString());
                            if (enemyIndex != enemies.Count - 1)
                            {
                                waveInfo.Append('#');
                            }
                            battleEnemyStart++;
                            found = true;
                            // This flag is set true whenever any enemy of the ending wave is found
                            // among the live battle enemies. It is never set false here, so the
                            // caller must initialise it.
                            currentWaveMonsterIsDead = true;
                            break;
                        }
                    }
                    // An enemy of the ending wave that is absent from the battle list is reported
                    // with hp 0.
                    if (!found)
                    {
                        waveInfo.Append("0-");
                        waveInfo.Append(Mathf.CeilToInt(enemiesDamageInEachWaves[waveIndex][enemyIndex]).ToString());
                        if (enemyIndex != enemies.Count - 1)
                        {
                            waveInfo.Append('#');
                        }
                    }
                }
                waveInfo.Append(',');
            }
        }
        endGameWaveInfo = waveInfo.ToString();
    }

    public string getEndGameWaveInfo()
    {
        return endGameWaveInfo;
    }

    /// <summary>
    /// Replaces the whole reward array on each call, sized to the response, and tags every item
    /// with the single-player PVE merchant type. The score is taken from the same response.
    /// </summary>
    public void SetRewardList(GameJSON.SinglePlayerPVERewardList json)
    {
        totalSinglePlayerPVEScore = json.data.currentScore;
        rewardAvailable = new SinglePlayerPVERewardItem[json.data.rewardList.Length];
        for (int i = 0; i < json.data.rewardList.Length; i++)
        {
            rewardAvailable[i] = new SinglePlayerPVERewardItem(json.data.rewardList[i], Merchandise.MerchantType.SINGLE_PLAYER_PVE);
        }
    }
}
