/*
 * Mode-select screen that reads each mode's stored best score, divides it by that mode's goal, and
 * shows the result as an image fill plus a best/goal label. Start must load the scores before
 * ProcessCal and UpdateUI run, since both read the cached fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeMenu : MonoBehaviour {

	//OBJ
	public Image classicSlide;
	public Image runnerSlide;
	public Image JumpSlide;
	public Image speedSlide;
	public Image ZigzagSlide;
	public Image FlipperSlide;
	public Image TwistSlide;

	public Text classicCount;
	public Text runnerCount;
	public Text jumpCount;
	public Text speedCount;
	public Text ZigzagCount;
	public Text FlipperCount;
	public Text TwistCount;

	//HighScore
	private float bestScoreClassic;
	private float bestScoreRunner;
	private float bestScoreJump;
	private float bestScoreSpeed;
	private float bestScoreZigzag;
	private float bestScoreFlipper;
	private float bestScoreTwist;

	//Progress
	private float processClassic;
	private float processRunner;
	private float processJump;
	private float processSpeed;
	private float processZigzag;
	private float processFlipper;
	private float processTwist;

	//Goal
	public float totalClassic = 30f;
	public float totalRunner = 25f;
	public float totalJump = 80f;
	public float totalSpeed = 10000f;
	public float totalZigzag = 10000f;
	public float totalFlipper = 200f;
	public float totalTwist = 400f;

	//Highscore KEY
	private string BEST_SCORE = ScoreManager.BEST_SCORE;
	private string BEST_SCORE_RUNNER = ScoreManagerRunner.BEST_SCORE_RUNNER;
	private string BEST_SCORE_JUMP = ScoreManagerJump.BEST_SCORE_JUMP;
	private string BEST_SCORE_SPEED = ScoreManagerSpeed.BEST_SCORE_SPEED;
	private string BEST_SCORE_ZIGZAG = ScoreManagerZigzag.BEST_SCORE_ZIGZAG;
	private string BEST_SCORE_FLIPPER = ScoreManagerFlipper.BEST_SCORE_FLIPPER;
	private string BEST_SCORE_TWIST = ScoreManagerTwist.BEST_SCORE_TWIST;

	/// <summary>
	/// PlayerPrefs.GetFloat gives 0 for a key never saved, so an unplayed mode shows an empty fill
	/// and a best of 0.
	/// </summary>
	void Start ()
	{
		//HighScore
		bestScoreClassic = PlayerPrefs.GetFloat (BEST_SCORE);
		bestScoreRunner = PlayerPrefs.GetFloat (BEST_SCORE_RUNNER);
		bestScoreJump = PlayerPrefs.GetFloat (BEST_SCORE_JUMP);
		bestScoreSpeed = PlayerPrefs.GetFloat (BEST_SCORE_SPEED);
		bestScoreZigzag = PlayerPrefs.GetFloat (BEST_SCORE_ZIGZAG);
		bestScoreFlipper = PlayerPrefs.GetFloat (BEST_SCORE_FLIPPER);
		bestScoreTwist = PlayerPrefs.GetFloat (BEST_SCORE_TWIST);

		//Process Calculation
		ProcessCal ();

		//UpdateUI
		UpdateUI ();
	}

	//Progess Calurate
	void ProcessCal()
	{
		// Example: a Jump best of 20 over the goal of 80 gives 0.25, a quarter-filled image.
		processClassic = bestScoreClassic / totalClassic;
		processRunner = bestScoreRunner / totalRunner;
		processJump = bestScoreJump / totalJump;
		processSpeed = bestScoreSpeed / totalSpeed;
		processZigzag = bestScoreZigzag / totalZigzag;
		processFlipper = bestScoreFlipper / totalFlipper;
		processTwist = bestScoreTwist / totalTwist;

	}

	//UpdateUI
	void UpdateUI()
	{
		// Image.fillAmount is clamped to 0..1, so a best above its goal simply shows full.
		classicSlide.fillAmount = processClassic;
		runnerSlide.fillAmount = processRunner;
		JumpSlide.fillAmount = processJump;
		speedSlide.fillAmount = processSpeed;
		ZigzagSlide.fillAmount = processZigzag;
		FlipperSlide.fillAmount = processFlipper;
		TwistSlide.fillAmount = processTwist;

		// Whole-number floats print without decimals, giving labels such as "20/80".
		classicCount.text = bestScoreClassic.ToString() + "/" +  totalClassic.ToString ();
		runnerCount.text = bestScoreRunner.ToString () +"/" + totalRunner.ToString ();
		jumpCount.text = bestScoreJump.ToString () +"/" +totalJump.ToString ();
		// Speed and Zigzag show only the raw best, without a goal.
		speedCount.text = bestScoreSpeed.ToString ();
		ZigzagCount.text = bestScoreZigzag.ToString ();
		FlipperCount.text = bestScoreFlipper.ToString () +"/" +totalFlipper.ToString ();
		TwistCount.text = bestScoreTwist.ToString () +"/" +totalTwist.ToString ();
	}


}
