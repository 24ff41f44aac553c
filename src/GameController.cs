/*
 * Runs a game session. Physics-step timers spawn missiles and coins at random spawn points, and
 * the missile interval shrinks over time. Each missile's level reaches the new object through
 * PlayerPrefs. The class also pauses and resumes through the time scale. EndGame, which
 * PlayerController calls on death, saves achievements, shows results, and updates the stored money
 * and best records.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public bool StopGame;
    private int money;

    public GameObject player;
    public PlayerController PC;

    public Achive AV;
    public Timer TimerG;

    public GameObject EndUi;
    public GameObject GameUi;

    public int Count_destroyed_missiles;

    [Header("Объекты для спавна")]
    public GameObject Enemy;
    public GameObject Money;
    public Transform[] spawnPoints;
    

    [Header("Время респавна")]
    public float EnemysRespawn;
    public float MoneysRespawn;
    public int NumberWave;

    /// <summary>
    /// Missile level for each successive enemy spawn, read in order by index; once the list is used
    /// up, index stays on its last three levels.
    /// </summary>
    private int[] mas = new int[]{ 1,1,1,1,1,2,1,1,1,1,2,1,1,1,3,2,1,1,2,1,2,2,2,2,2,3,2,2,2,2,3,2,2,2,4,3,2,2,3,2,3,3,3,3,3};

    public int[] mas_test = new int[3];
    public string[] sss = new string[4];

    private float x;
    private float y;
    private float timerForMoney;
    private float timerForEnemy;
    private float timerWave;
    private float timerAll;
    private float timer_test;

    

    private bool isTimeout;

    [Header("Конец игры")]
    public Text CoinsEG;
    public Text TimeEG;
    public Text Score;
    public Text DoublerText;
    public GameObject DoublerGO;

    public bool isGameOver;

    private int index;
    public int testIndex;


    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        PC = player.GetComponent<PlayerController>();

        TimerG = GetComponent<Timer>();
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime is the fixed step, so these timers count game seconds and
    /// stop while timeScale is 0.
    /// </summary>
    void FixedUpdate()
    {
        
        timerForEnemy += Time.deltaTime;
        timerForMoney += Time.deltaTime;
        timerWave += Time.deltaTime;
        timerAll += Time.deltaTime;

        // Every 10 s the missile interval drops by one second until it is 3 or less. For example,
        // 6 becomes 5, 4 and 3 at 10, 20 and 30 s, then stays.
        if (timerWave > 10 )
        {
            if (EnemysRespawn > 3f)
            {
                EnemysRespawn -= 1f;
                timerWave = 0;
            }
        }

        // timerAll never resets, so spawning pauses only once, from 20 to 25 s of play.
        if(timerAll >= 20f && timerAll <= 25f)
        {
            isTimeout = true;
        }
        else
        {
            isTimeout = false;
        }
        
        if (!PC.isDead && !isTimeout)
        {
           
            

            if (timerForEnemy >= EnemysRespawn)
            {
                testIndex = mas[index];
                RandomSpawn(1, mas[index]);
                mas_test[0] = mas[index];
                mas_test[1] = mas[index + 1];
                mas_test[2] = mas[index + 2];
                // The index stops at 42 of the 45 entries, which keeps index + 2 in range for
                // mas_test. From then on every missile gets mas[42].
                if (index + 3 < mas.Length) index++;
                timerForEnemy = 0;
                
            }
            if (timerForMoney >= MoneysRespawn)
            {
                RandomSpawn(2, 0);
                timerForMoney = 0;
            }
        }
    }
    
    /// <summary>
    /// Only a of 1 or 2 spawns anything, and the level is ignored for coins.
    /// </summary>
    public void RandomSpawn(int a, int enemy_level)
    {
        if (a == 1)
        {
            Spawn(Enemy, enemy_level, true);
        }
        if (a == 2)
        {
            Spawn(Money, enemy_level, false);
        }
        
    }


    public void Spawn(GameObject LocalGameObject,int enemy_level, bool isEnemy )
    {
        
        // Random.Range with ints excludes the upper bound, so any spawn point can be picked; z is
        // forced to 0.
        int point = Random.Range( 0, spawnPoints.Length);
        Vector3 RandomSpawnPoint = new Vector3(spawnPoints[point].transform.position.x, spawnPoints[point].transform.position.y, 0);
        
        Instantiate(LocalGameObject, RandomSpawnPoint, Quaternion.identity);
        if (isEnemy)
        {
            // The key is written right after Instantiate, which is still before MsSkin.Start on
            // the new missile reads it.
            PlayerPrefs.SetInt("Miss_level", enemy_level);
        }
    }

    public void stop()
    {
        StopGame = true;
        Time.timeScale = 0;
    }

    public void play()
    {
        StopGame = false;
        Time.timeScale = 1;
    }

    public void ExitInMenu()
    {
        // The time scale carries over scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    public void EndGame()
    {
        isGameOver = true;
        AV.SaveAchive();
        if (!PlayerPrefs.HasKey("lvlDoubler"))
        {
            PlayerPrefs.SetInt("lvlDoubler", 1);
        }

        // A missing doubler defaults to 1, and the doubler badge shows only when the doubler is
        // above 1.
        int doubler = PlayerPrefs.GetInt("lvlDoubler");

        DoublerText.text = ""+doubler;

        if(doubler > 1)
        {
            DoublerGO.SetActive(true);
        }
        else
        {
            DoublerGO.SetActive(false);
        }
            
        CoinsEG.text = "" + PC.money;
        TimeEG.text = TimerG.minutes + ":" + Mathf.Floor(TimerG.sec);

        // Score is (coins + whole seconds) × doubler. For example, 50 coins at 1:30.4 with doubler
        // 2 gives "+280". The later int.Parse reads this back as 280, because a leading sign is
        // allowed.
        Score.text = "+" + (PC.money+ (TimerG.minutes * 60 + Mathf.RoundToInt(TimerG.sec)))*doubler;

        money = PlayerPrefs.GetInt("Money");
        // The coin award uses its own formula: coins + minutes × 100 + rounded seconds × doubler.
        // The same run adds 50 + 100 + 60 = 210.
        money += PC.money+ (TimerG.minutes * 100 + Mathf.RoundToInt(TimerG.sec)*doubler);
        
        PlayerPrefs.SetInt("Money", money);


        // Only BestScore's presence is checked, because all three best keys are created together.
        if (!PlayerPrefs.HasKey("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", 0);
            PlayerPrefs.SetInt("BestCoins", 0);
            PlayerPrefs.SetInt("BestTime", 0);
        }

        if (PlayerPrefs.GetInt("BestScore") < int.Parse(Score.text))
        {
            PlayerPrefs.SetInt("BestScore", int.Parse(Score.text));
        }
        
        if (PlayerPrefs.GetInt("BestCoins") < PC.money)
        {
            PlayerPrefs.SetInt("BestCoins", PC.money);
        }
        
        if (PlayerPrefs.GetInt("BestTime") < (TimerG.minutes * 60 + Mathf.RoundToInt(TimerG.sec)))
        {
            PlayerPrefs.SetInt("BestTime", (TimerG.minutes * 60 + Mathf.RoundToInt(TimerG.sec)));
        }
        
        EndUi.SetActive(true);
        GameUi.SetActive(false);
    }

    public void NewGame()
    {
        SceneManager.LoadScene(2);
    }
}
