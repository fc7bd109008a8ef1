/*
 * Holds persistent game progress in a single instance that is shared through the static manager
 * field and kept across scene loads. OnEnable loads the JSON file Info.tnl from persistentDataPath
 * into the fields. OnDisable writes them back through PlayerData, so progress changes in memory
 * during play and reaches disk when the object is disabled or destroyed. Update tracks the
 * furthest world and the current unfinished level. Completed and TotalCoinWorld update the
 * per-level records indexed by currentWorld and currentLevel.
 */
using System;
using System.IO;
using UnityEngine;
using Random = UnityEngine.Random;

public class GameManager : MonoBehaviour {

    public static GameManager manager;

    public bool gameOver;

    public int lastWorld;
    public int lastLevel;

    public int currentWorld;
    public int currentLevel;

    public int newGame;

    public int controlHud;
    public int currentHeart;
    public int cameraHud;

    /// <summary>
    /// There are six worlds, each with a Coins record of 15 levels. currentWorld and currentLevel
    /// index these arrays, so they must stay within 0 to 5 and 0 to 14.
    /// </summary>
    public int[] totalWorldsCoin = new int[6];
    public bool[] compleatedWorld= new bool[6];

    public Coins[] totalLevelCoins = new Coins[6];

    [System.Serializable]
    public class Coins
    {
        public int[] levelCoins = new int[15];
        public bool[] comlpeted = new bool[15];
    }

    void Awake()
    {
        if(manager == null) //-- Verifica se manager está ou não instaciado no jogo.
        {
            DontDestroyOnLoad(gameObject); //-- Se não estiver instanciado, manager é informado que existe em todas cenas do jogo.
            manager = this; //-- Local definida para ser instanciado é 'manager', criada em public static script 'gameManager'.
        } else if (manager != this)//-- Verifica se já existe gameManager em outra cena. O gameManager é destruido quando outro é criado. 
        {
            Destroy(gameObject); // Fiz isso para evitar que as variáveis (currentWorld, currentLevel...) e datas salva anteriormente sejam apagadas.
        }
        
    }

    private void OnEnable()
    {
        // Unity calls OnEnable right after Awake, before any Start in the scene, so other scripts'
        // Start methods already see the loaded values.
        Load();
    }

    private void OnDisable()
    {
        Save();
    }

    private void Update()
    {
        // lastWorld only grows. It follows currentWorld upward and stays put when an earlier world
        // is replayed.
        if (lastWorld <= currentWorld)
        {
            lastWorld = currentWorld;
        }

        // While newGame is 1, lastLevel follows currentLevel as long as that level is not marked
        // complete. Once Completed sets the flag, lastLevel stays at its last value.
        if (!totalLevelCoins[currentWorld].comlpeted[currentLevel] && newGame == 1)
        {
            lastLevel = currentLevel;
        }

        // Reaching world index 3 switches newGame to 2, which turns off the lastLevel tracking
        // above.
        if(lastWorld >= 3)
        {
            newGame = 2;
        }

    }

    public void TotalCoinWorld()
    {
        // Adds the stored coins of every level in currentWorld to totalWorldsCoin[currentWorld].
        // For example, levels holding 3, 5 and 2 add 10. The sum is added on top of whatever value
        // is already there.
        for(int i = 0; i < totalLevelCoins[currentWorld].levelCoins.Length; i++)
        {
            totalWorldsCoin[currentWorld] += totalLevelCoins[currentWorld].levelCoins[i];
        }
    }

    public void Completed()
    {
        totalLevelCoins[currentWorld].comlpeted[currentLevel] = true;
    }

    public void Save()
    {
        // PlayerData flattens the per-world records into separate fields. Only worlds 0, 1 and 2
        // are written.
        PlayerData data = new PlayerData();

        data.lastWorld = lastWorld;
        data.lastLevel = lastLevel;

        data.currentWorld = currentWorld;
        data.currentLevel = currentLevel;

        data.newGame = newGame;

        data.controlHud = controlHud;
        data.currentHeart = currentHeart;
        data.totalWorldsCoin = totalWorldsCoin;
        data.compleatedWorld = compleatedWorld;

        data.levelcoin0 = totalLevelCoins[0].levelCoins;
        data.completed0 = totalLevelCoins[0].comlpeted;
        data.levelcoin1 = totalLevelCoins[1].levelCoins;
        data.completed1 = totalLevelCoins[1].comlpeted;
        data.levelcoin2 = totalLevelCoins[2].levelCoins;
        data.completed2 = totalLevelCoins[2].comlpeted;

        // WriteAllText replaces the whole file on each save.
        File.WriteAllText(Application.persistentDataPath + "/Info.tnl", JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/Info.tnl"))
        {
            PlayerData data;
            try
            {
                // JsonUtility throws ArgumentException on malformed JSON. In that case, or if the
                // result is null, Load returns and the fields keep their inspector or default
                // values.
                data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/Info.tnl"));
            }
            catch (ArgumentException)
            {
                return;
            }

            if (data == null)
            {
                return;
            }

            lastWorld = data.lastWorld;
            lastLevel = data.lastLevel;

            currentWorld = data.currentWorld;
            currentLevel = data.currentLevel;

            newGame = data.newGame;

            controlHud = data.controlHud;
            currentHeart = data.currentHeart;
            totalWorldsCoin = data.totalWorldsCoin;
            compleatedWorld = data.compleatedWorld;

            // Arrays from the file replace the in-memory arrays wholesale, so their lengths come
            // from the file. Worlds 3 to 5 are left as they were.
            totalLevelCoins[0].levelCoins = data.levelcoin0;
            totalLevelCoins[0].comlpeted = data.completed0;
            totalLevelCoins[1].levelCoins = data.levelcoin1;
            totalLevelCoins[1].comlpeted = data.completed1;
            totalLevelCoins[2].levelCoins = data.levelcoin2;
            totalLevelCoins[2].comlpeted = data.completed2;
        }
    }
}

/// <summary>
/// Serializable container that mirrors GameManager's fields for JsonUtility. Field names become the
/// JSON keys, so renaming one makes existing files load that field with its initial value.
/// </summary>
[Serializable]
class PlayerData
{
    public int lastWorld;
    public int lastLevel;

    public int currentWorld;
    public int currentLevel;

    public int newGame;

    public int controlHud;
    public int currentHeart;

    public int[] totalWorldsCoin = new int[6];
    public bool[] compleatedWorld = new bool[6];

    public int[] levelcoin0 = new int[15]; // moedas das fases
    public bool[] completed0 = new bool[15]; // fase finalizadas
    public int[] levelcoin1 = new int[15];
    public bool[] completed1 = new bool[15];
    public int[] levelcoin2 = new int[15];
    public bool[] completed2 = new bool[15];
}
