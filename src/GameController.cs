/*
 * Runs one timed batting round. It spawns a random pitcher, lets the player pitch balls, runs a
 * 90-second clock, keeps per-mode high scores in PlayerPrefs and draws the HUD along with the
 * pause, round-over and game-over overlays. Update reacts to the autoPitch flag set by the pitch
 * button in OnGUI by starting instBall, which spawns the ball and later raises ballThrow through
 * triggerLeave. OnGUI ends the round once durationR passes 90 by comparing score with reqScore,
 * then sets isRO or isGO and freezes Time.timeScale. The coroutines popOff and highOff switch
 * banner flags over time and wait on scaled time, so they stall while the game is paused.
 */
using System.Collections;
using UnityEngine;



public class GameController : MonoBehaviour
{
    /// <summary>
    /// Reference resolution for every GUI Rect in OnGUI; the actual screen is mapped onto this
    /// 1280x800 space by scaling.
    /// </summary>
    float native_width = 1280;
    float native_height = 800;
    public GameObject ballObj;
    public GameObject pitcher1;
    public GameObject pitcher2;
    public GameObject pitcher3;

    public GameObject UadTarget;

    /// <summary>
    /// Holds the most recently spawned ball instance; instBall assigns it only when no object
    /// tagged "ball" exists.
    /// </summary>
    GameObject ball;

    /// <summary>
    /// Set true by triggerLeave one second after a ball spawns; while true, OnGUI hides the pitch
    /// button. This class never sets it back to false.
    /// </summary>
    public bool ballThrow;

    public bool isHomeRun;
    public bool isFoul;
    /// <summary>
    /// Only declared here; nothing in this class increments it.
    /// </summary>
    public int homeRuns;

    /// <summary>
    /// Reset to 10 in Start and decremented once for each ball that instBall actually spawns.
    /// </summary>
    public int pitches;

    public TextMesh info;
    /// <summary>
    /// Set true in Start; nothing in this class reads it.
    /// </summary>
    public bool firstTime = true;

    public int score;
    float startTimeR;
    float durationR;

    /// <summary>
    /// Set true in Start but not read in this class.
    /// </summary>
    public bool timeTrig = true;
    public bool scoreTrig = true;
    float secs;
    /// <summary>
    /// Countdown shown on the HUD clock, starting at 90 and reduced by scaled delta time in Update.
    /// It does not decide when the round ends; durationR does.
    /// </summary>
    public float seconds = 90;

    /// <summary>
    /// Target score for this round, loaded from the "scoreReq" PlayerPrefs key in Start. The Next
    /// button raises that key before the scene reloads.
    /// </summary>
    public int reqScore;

    /// <summary>
    /// Overlay state flags: game over, round won, and game paused. OnGUI draws the overlay whose
    /// flag alone is set and hides the HUD while any of them is true.
    /// </summary>
    public bool isGO;
    public bool isRO;
    public bool isGP;
    public bool isHit;

    /// <summary>
    /// One-shot request raised by the pitch button and consumed by Update, which starts instBall
    /// and clears it in the same frame.
    /// </summary>
    public bool autoPitch;

    public int pitcherRand;

    /// <summary>
    /// Allows the pitch button to show. The button clears it on press, and Start is the only place
    /// in this class that sets it true again.
    /// </summary>
    public bool pitchBS = true;

    public AudioClip homeSound;
    /// <summary>
    /// Makes the home-run sound play once per home-run banner. OnGUI clears it after playing, and
    /// popOff restores it when the banner ends.
    /// </summary>
    public bool soundTrig = true;

    public GUIStyle homeRunText;
    public GUIStyle pitchText;

    public Texture timeBox;
    public GUIStyle timeText;
    public Texture scoreBox;
    public GUIStyle scoreText;

    public Texture targetBox;
    public GUIStyle targetText;

    public GUIStyle pauseBtn; 
    public GUIStyle pitchBtn;
    public GUIStyle menuBtn;
    public GUIStyle resumeBtn;
    public GUIStyle restartBtn;
    public GUIStyle nextBtn;

    public Texture transBG;
    public Texture pauseLogo, ROLogo, GOLogo;
    public Texture homeRunLogo, foulLogo, hitLogo, isHighScore;

    public bool isHigh;
    /// <summary>
    /// Lets highOff start only once. Without it, OnGUI would start a new highOff coroutine on every
    /// GUI event while the high-score condition holds.
    /// </summary>
    public bool changeTrig = true;

    public Texture HScoreLogo;
    public GUIStyle HscoreText;
    
    public float tame;

    public bool IsEnabled;
    public float tame1;

    /// <summary>
    /// Resets per-round flags, loads the carried-over score and the target from PlayerPrefs, and
    /// starts music unless "mute" is nonzero.
    /// </summary>
    public virtual void Start()
    {

        soundTrig = true;
        scoreTrig = true;
        if (PlayerPrefs.GetInt("mute") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
        pitches = 10;
        pitchBS = true;
        firstTime = true;
        changeTrig = true;
        autoPitch = false;
        // The saved "score" is the total from the end of the previous round. The restart buttons
        // do not write it, so a restart goes back to that total.
        score = PlayerPrefs.GetInt("score");
        reqScore = PlayerPrefs.GetInt("scoreReq");
        // The integer overload of Random.Range excludes its maximum, so pitcherRand is 1, 2 or 3,
        // and exactly one of the three pitcher prefabs is instantiated.
        pitcherRand = Random.Range(1, 4);
        if (pitcherRand == (1))
        {
            Instantiate(pitcher1);
        }
        else
        {
            if (pitcherRand == (2))
            {
                Instantiate(pitcher2);
            }
            else
            {
                if (pitcherRand == (3))
                {
                    Instantiate(pitcher3);
                }
            }
        }
    }

    /// <summary>
    /// Skips all work while Time.timeScale is 0, so the timers, high-score saving and pitch
    /// requests freeze during the pause and end-of-round overlays.
    /// </summary>
    public virtual void Update()
    {
        if (Time.timeScale != 0)
        {
            if (autoPitch)
            {
                // Clearing autoPitch right after starting the coroutine ensures that one button
                // press starts one instBall.
                StartCoroutine(instBall());
                autoPitch = false;
            }
            // Escape can only pause from here, because the Update body runs only while time is
            // flowing. Resuming goes through the Resume button in OnGUI.
            if (Input.GetKeyUp("escape"))
            {
                Time.timeScale = 0;
                isGP = true;
            }
            // Writes the current score into the high-score key for the active mode (1, 2 or 3) on
            // every frame in which it exceeds the stored value. Any other mode value writes
            // nothing. Once this has run, the stored high score equals the score, which the
            // end-of-round check in OnGUI relies on.
            if (PlayerPrefs.GetInt("mode") == (1))
            {
                if (score > PlayerPrefs.GetInt("HScore1"))
                {
                    PlayerPrefs.SetInt("HScore1", score);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("mode") == (2))
                {
                    if (score > PlayerPrefs.GetInt("HScore2"))
                    {
                        PlayerPrefs.SetInt("HScore2", score);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("mode") == (3))
                    {
                        if (score > PlayerPrefs.GetInt("HScore3"))
                        {
                            PlayerPrefs.SetInt("HScore3", score);
                        }
                    }
                }
            }
            secs = 60;
            startTimeR = Time.time;
            // durationR counts scaled play time and ends the round when it passes 90 in OnGUI. For
            // example, 90 s at 60 fps adds about 5400 steps of 1/60.
            durationR += Time.deltaTime;
            if (seconds > 0)
            {
                seconds -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Draws the HUD and buttons in the 1280x800 layout, decides the end-of-round outcome, and then
    /// draws whichever overlay is active. It runs several times per frame, so any one-off action it
    /// takes is guarded by a flag.
    /// </summary>
    public virtual void OnGUI()
    {
        float x = Screen.width / native_width;
        float y = Screen.height / native_height;

        // Scales all later GUI drawing. On a 1920x1200 screen, x and y are both 1.5, so the pause
        // button at (1195, 270) lands at (1792.5, 405).
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(x, y, 1));

        if (!isGP && !isGO && !isRO)
        {
            if (GUI.Button(new Rect(1195, 270, 63, 63), string.Empty, pauseBtn))
            {
                isGP = true;
                Time.timeScale = 0;
            }
            if (!ballThrow && pitchBS)
            {
                // Pressing only raises autoPitch; Update does the spawning. Clearing pitchBS hides
                // the button from then on.
                if (GUI.Button(new Rect(1056, 609, 188, 186), string.Empty, pitchBtn))
                {
                    autoPitch = true;
                    pitchBS = false;
                }
            }
            GUI.DrawTexture(new Rect(20, 24, 232, 96), scoreBox);
            GUI.Label(new Rect(80, 35, 100, 100), string.Empty + score, scoreText);
            GUI.DrawTexture(new Rect(20, 142, 232, 96), HScoreLogo);
            // Shows the high score for the active mode. If the mode is not 1, 2 or 3, the
            // high-score box is drawn with no number.
            if (PlayerPrefs.GetInt("mode") == 1)
            {
                GUI.Label(new Rect(80, 153, 100, 100), string.Empty + PlayerPrefs.GetInt("HScore1"), HscoreText);
            }
            else
            {
                if (PlayerPrefs.GetInt("mode") == 2)
                {
                    GUI.Label(new Rect(80, 153, 100, 100), string.Empty + PlayerPrefs.GetInt("HScore2"), HscoreText);
                }
                else
                {
                    if (PlayerPrefs.GetInt("mode") == 3)
                    {
                        GUI.Label(new Rect(80, 153, 100, 100), string.Empty + PlayerPrefs.GetInt("HScore3"), HscoreText);
                    }
                }
            }
            GUI.DrawTexture(new Rect(1035, 142, 232, 96), targetBox);
            GUI.Label(new Rect(1095, 153, 100, 100), string.Empty + reqScore, targetText);
            GUI.DrawTexture(new Rect(1035, 24, 232, 96), timeBox);
            // Formats the countdown as minutes : seconds from the rounded value. For example, 75.4
            // rounds to 75 and shows "01 : 15", 64.6 rounds to 65 and shows "01 : 05", exactly 60
            // shows "01 : 00", 45 shows "00 : 45", and 9.2 shows "00 : 09".
            if (Mathf.RoundToInt(seconds) >= 70)
            {
                GUI.Label(new Rect(1095, 35, 100, 100), ("01" + " : ") + Mathf.RoundToInt(seconds - 60), timeText);
            }
            else
            {
                if (Mathf.RoundToInt(seconds) > 60 && Mathf.RoundToInt(seconds) < 70)
                {
                    GUI.Label(new Rect(1095, 35, 100, 100), ("01" + " : 0") + Mathf.RoundToInt(seconds - 60), timeText);
                }
                else
                {
                    if (Mathf.RoundToInt(seconds) == 60)
                    {
                        GUI.Label(new Rect(1095, 35, 100, 100), "01" + " : 00", timeText);
                    }
                    else
                    {
                        if (Mathf.RoundToInt(seconds) < 10)
                        {
                            GUI.Label(new Rect(1095, 35, 100, 100), ("00" + " : 0") + Mathf.RoundToInt(seconds), timeText);
                        }
                        else
                        {
                            // Rounded zero is already taken by the branch for values below 10, so
                            // this branch only repeats that format.
                            if (Mathf.RoundToInt(seconds) == 0)
                            {
                                GUI.Label(new Rect(1095, 35, 100, 100), ("00" + " : 0") + Mathf.RoundToInt(seconds), timeText);
                            }
                            else
                            {
                                if (Mathf.RoundToInt(seconds) < 60)
                                {
                                    GUI.Label(new Rect(1095, 35, 100, 100), ("00" + " : ") + Mathf.RoundToInt(seconds), timeText);
                                }
                            }
                        }
                    }
                }
            }
            // The round is decided by elapsed play time, not by the countdown display. It is won
            // if score reaches reqScore, and otherwise ends in game over, possibly after the
            // high-score banner.
            if (durationR > 90)
            {
                if (score < reqScore)
                {
                    if (PlayerPrefs.GetInt("mode") == (1))
                    {
                        // Because Update has already copied a larger score into HScore1, this
                        // holds whenever the current nonzero score is the mode's best. The banner
                        // then shows, and highOff sets isGO two seconds later without sending
                        // call_uad.
                        if (PlayerPrefs.GetInt("HScore1") <= score && score != 0)
                        {
                            if (changeTrig)
                            {
                                isHigh = true;
                                StartCoroutine(highOff());
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("HScore1") > score || score == 0)
                            {
                                // Sends call_uad only on the first GUI pass that reaches game
                                // over; isGO then keeps this block from running again.
                                if (!isGO)
                                {
                                    UadTarget.SendMessage("call_uad");
                                }
                                isGO = true;
                                Time.timeScale = 0;
                            }
                        }
                    }
                    else
                    {
                        // Same end-of-round logic as mode 1, using HScore2.
                        if (PlayerPrefs.GetInt("mode") == (2))
                        {
                            if (PlayerPrefs.GetInt("HScore2") <= score && score != 0)
                            {
                                if (changeTrig)
                                {
                                    isHigh = true;
                                    StartCoroutine(highOff());
                                }
                            }
                            else
                            {
                                if (PlayerPrefs.GetInt("HScore2") > score || score == 0)
                                {
                                    if (!isGO)
                                    {
                                        UadTarget.SendMessage("call_uad");
                                    }
                                    isGO = true;
                                    Time.timeScale = 0;
                                }
                            }
                        }
                        else
                        {
                            // Same end-of-round logic as mode 1, using HScore3.
                            if (PlayerPrefs.GetInt("mode") == (3))
                            {
                                if (PlayerPrefs.GetInt("HScore3") <= score && score != 0)
                                {
                                    if (changeTrig)
                                    {
                                        isHigh = true;
                                        StartCoroutine(highOff());
                                    }
                                }
                                else
                                {
                                    if (PlayerPrefs.GetInt("HScore3") > score || score == 0)
                                    {
                                        if (!isGO)
                                        {
                                            UadTarget.SendMessage("call_uad");
                                        }
                                        isGO = true;
                                        Time.timeScale = 0;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached whenever score is at least reqScore. For example, a score of 160
                    // against a target of 150 wins the round, whatever the high scores are.
                    if (score >= reqScore)
                    {
                        isRO = true;
                        Time.timeScale = 0;
                    }
                }
            }
            // The four banners share one rectangle. When several flags are set at once, the later
            // draw covers the earlier one, and the high-score banner is drawn last.
            if (isFoul)
            {
                GUI.DrawTexture(new Rect(380, 242, 522, 228), foulLogo);
            }
            if (isHomeRun)
            {
                GUI.DrawTexture(new Rect(380, 242, 522, 228), homeRunLogo);
                // OnGUI can run many times while the home-run banner is up, so soundTrig limits
                // the clip to one play per banner.
                if (soundTrig)
                {
                    if (PlayerPrefs.GetInt("mute") == 0)
                    {
                        GetComponent<AudioSource>().PlayOneShot(homeSound);
                    }
                    soundTrig = false;
                }
            }
            if (isHit)
            {
                GUI.DrawTexture(new Rect(380, 242, 522, 228), hitLogo);
            }
            if (isHigh)
            {
                GUI.DrawTexture(new Rect(380, 242, 522, 228), isHighScore);
            }
        }      
        
        // Draws the dimmed backdrop and then at most one panel. Each panel requires its own flag
        // to be the only one set.
        if (isGP || isRO || isGO)
        {
            GUI.DrawTexture(new Rect(0, 0, 1280, 800), transBG);
            if (isGP && !isRO && !isGO)
            {
                GUI.DrawTexture(new Rect(190, 140, 959, 617), pauseLogo);
                if (GUI.Button(new Rect(470, 380, 375, 86), string.Empty, menuBtn))
                {
                    Time.timeScale = 1;
                    // Time.timeScale must be restored before loading the scene; otherwise the new
                    // scene would start frozen.
                    Application.LoadLevel("Menu");
                }
                if (GUI.Button(new Rect(470, 470, 375, 86), string.Empty, restartBtn))
                {
                    // Saves a new high score for the active mode before restarting. "score" is not
                    // written here, so the restarted round begins from the previous saved total.
                    if (PlayerPrefs.GetInt("mode") == (1))
                    {
                        if (score > PlayerPrefs.GetInt("HScore1"))
                        {
                            PlayerPrefs.SetInt("HScore1", score);
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("mode") == (2))
                        {
                            if (score > PlayerPrefs.GetInt("HScore2"))
                            {
                                PlayerPrefs.SetInt("HScore2", score);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("mode") == (3))
                            {
                                if (score > PlayerPrefs.GetInt("HScore3"))
                                {
                                    PlayerPrefs.SetInt("HScore3", score);
                                }
                            }
                        }
                    }                        
                    Time.timeScale = 1;
                    Application.LoadLevel("GamePlay");
                }
                if (GUI.Button(new Rect(470, 560, 375, 86), string.Empty, resumeBtn))
                {
                    Time.timeScale = 1;
                    isGP = false;
                }
            }
            // Round-won panel. Menu leaves without saving, Restart replays the round, and Next
            // carries the score forward and raises the target.
            if (!isGP && isRO && !isGO)
            {
                GUI.DrawTexture(new Rect(190, 140, 959, 617), ROLogo);
                if (GUI.Button(new Rect(470, 560, 375, 86), string.Empty, menuBtn))
                {
                    Time.timeScale = 1;
                    Application.LoadLevel("Menu");
                }
                if (GUI.Button(new Rect(470, 470, 375, 86), string.Empty, restartBtn))
                {
                    if (PlayerPrefs.GetInt("mode") == (1))
                    {
                        if (score > PlayerPrefs.GetInt("HScore1"))
                        {
                            PlayerPrefs.SetInt("HScore1", score);
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("mode") == (2))
                        {
                            if (score > PlayerPrefs.GetInt("HScore2"))
                            {
                                PlayerPrefs.SetInt("HScore2", score);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("mode") == (3))
                            {
                                if (score > PlayerPrefs.GetInt("HScore3"))
                                {
                                    PlayerPrefs.SetInt("HScore3", score);
                                }
                            }
                        }
                    }                    
                    Time.timeScale = 1;
                    Application.LoadLevel("GamePlay");
                }
                if (GUI.Button(new Rect(470, 380, 375, 86), string.Empty, nextBtn))
                {
                    if (PlayerPrefs.GetInt("mode") == (1))
                    {
                        if (score > PlayerPrefs.GetInt("HScore1"))
                        {
                            PlayerPrefs.SetInt("HScore1", score);
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("mode") == (2))
                        {
                            if (score > PlayerPrefs.GetInt("HScore2"))
                            {
                                PlayerPrefs.SetInt("HScore2", score);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("mode") == (3))
                            {
                                if (score > PlayerPrefs.GetInt("HScore3"))
                                {
                                    PlayerPrefs.SetInt("HScore3", score);
                                }
                            }
                        }
                    }  
                    
                    // Carries the total into the next round, where Start reads it back as the
                    // starting score.
                    PlayerPrefs.SetInt("score", score);
                    Time.timeScale = 1;
                    // Raises the target by 150, 200 or 300 for modes 1, 2 and 3. For example, in
                    // mode 2 a target of 400 becomes 600 for the next round. Other mode values
                    // leave the target unchanged.
                    if (PlayerPrefs.GetInt("mode") == (1))
                    {
                        PlayerPrefs.SetInt("scoreReq", PlayerPrefs.GetInt("scoreReq") + 150);
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("mode") == (2))
                        {
                            PlayerPrefs.SetInt("scoreReq", PlayerPrefs.GetInt("scoreReq") + 200);
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("mode") == (3))
                            {
                                PlayerPrefs.SetInt("scoreReq", PlayerPrefs.GetInt("scoreReq") + 300);
                            }
                        }
                    }
                    Application.LoadLevel("GamePlay");
                }
            }
            // Game-over panel. Both buttons save a new high score and restore time before loading
            // a scene.
            if (!isGP && !isRO && isGO)
            {
                GUI.DrawTexture(new Rect(190, 140, 959, 617), GOLogo);
                if (GUI.Button(new Rect(470, 470, 375, 86), string.Empty, menuBtn))
                {
                    if (PlayerPrefs.GetInt("mode") == (1))
                    {
                        if (score > PlayerPrefs.GetInt("HScore1"))
                        {
                            PlayerPrefs.SetInt("HScore1", score);
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("mode") == (2))
                        {
                            if (score > PlayerPrefs.GetInt("HScore2"))
                            {
                                PlayerPrefs.SetInt("HScore2", score);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("mode") == (3))
                            {
                                if (score > PlayerPrefs.GetInt("HScore3"))
                                {
                                    PlayerPrefs.SetInt("HScore3", score);
                                }
                            }
                        }
                    }
                    Time.timeScale = 1;
                    Application.LoadLevel("Menu");
                }
                if (GUI.Button(new Rect(470, 560, 375, 86), string.Empty, restartBtn))
                {
                    if (PlayerPrefs.GetInt("mode") == (1))
                    {
                        if (score > PlayerPrefs.GetInt("HScore1"))
                        {
                            PlayerPrefs.SetInt("HScore1", score);
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("mode") == (2))
                        {
                            if (score > PlayerPrefs.GetInt("HScore2"))
                            {
                                PlayerPrefs.SetInt("HScore2", score);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("mode") == (3))
                            {
                                if (score > PlayerPrefs.GetInt("HScore3"))
                                {
                                    PlayerPrefs.SetInt("HScore3", score);
                                }
                            }
                        }
                    }
                    Time.timeScale = 1;
                    Application.LoadLevel("GamePlay");
                }
            }
        }
    }

    /// <summary>
    /// Delays ballThrow by one second of scaled time after a ball spawns, so the pitch button stays
    /// hidden only from then on.
    /// </summary>
    public virtual IEnumerator triggerLeave()
    {
        yield return new WaitForSeconds(1);
        ballThrow = true;
    }

    /// <summary>
    /// Makes whichever banner flags are set when it starts blink, then turns them off. The three
    /// checks run one after another on the same coroutine, so a foul banner finishes before a
    /// home-run check is made.
    /// </summary>
    public virtual IEnumerator popOff()
    {
        if (isFoul)
        {
            // Five half-second waits: off, on, off, on, off. The foul banner blinks for 2.5 s and
            // ends hidden.
            yield return new WaitForSeconds(.5f);
            isFoul = false;
            yield return new WaitForSeconds(.5f);
            isFoul = true;
            yield return new WaitForSeconds(.5f);
            isFoul = false;
            yield return new WaitForSeconds(.5f);
            isFoul = true;
            yield return new WaitForSeconds(.5f);
            isFoul = false;
        }
        if (isHomeRun)
        {
            yield return new WaitForSeconds(.5f);
            isHomeRun = false;
            yield return new WaitForSeconds(.5f);
            isHomeRun = true;
            yield return new WaitForSeconds(.5f);
            isHomeRun = false;
            yield return new WaitForSeconds(.5f);
            isHomeRun = true;
            yield return new WaitForSeconds(.5f);
            isHomeRun = false;
            // Re-arms the home-run sound only after the banner is gone, so the next home run plays
            // it again.
            soundTrig = true;
        }
        if (isHit)
        {
            // The hit banner gets a shorter pattern of three half-second steps that ends hidden.
            yield return new WaitForSeconds(.5f);
            isHit = false;
            yield return new WaitForSeconds(.5f);
            isHit = true;
            yield return new WaitForSeconds(.5f);
            isHit = false;
        }
    }

    /// <summary>
    /// Resets the object tagged "Batter" to a fixed pose, and spawns and counts a ball only if no
    /// object tagged "ball" exists. Pressing pitch while a ball is still in play therefore only
    /// resets the batter.
    /// </summary>
    public virtual IEnumerator instBall()
    {
        GameObject.FindWithTag("Batter").transform.rotation = Quaternion.identity;
        GameObject.FindWithTag("Batter").transform.position = new Vector3(25.35f, 0.13f, -12.2f);
        if (GameObject.FindWithTag("ball") == null)
        {
            ball = (GameObject)GameObject.Instantiate(ballObj);
            pitches--;
            StartCoroutine(triggerLeave());
        }
        // Clears the hit banner three seconds after a pitch request, even if popOff is still
        // blinking it.
        yield return new WaitForSeconds(3);
        isHit = false;
    }

    /// <summary>
    /// Sets changeTrig first so OnGUI cannot start a second copy. After two scaled seconds of
    /// banner time it ends the round as game over and freezes time, which also skips the HUD block
    /// that would send call_uad.
    /// </summary>
    public virtual IEnumerator highOff()
    {
        changeTrig = false;
        yield return new WaitForSeconds(2);
        isHigh = false;
        isGO = true;
        Time.timeScale = 0;
    }

    public virtual void Main()
    {
    }
}
