/*
 * Drives the scene's colour changes: block colours, ground materials, a blended skybox and the
 * scraf material, plus which scraf colour is unlocked and saved. Callers only set flags or
 * indices. Update then fades each active change over a fraction of a real second. When a fade
 * ends, Update makes its target the new start and draws a fresh, different target. Awake sets the
 * singleton, restores the saved scraf index and primes every colour, so other scripts must not
 * query it before then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class ColorManagerAll : MonoBehaviour
{
	public static ColorManagerAll instance;
	private Camera cam;

	//Block color
	public Color[] RandomCol;
	private int numOfChangeColor;
	private Color curNewBlockCol;

	//Ground color
	public Material matGround1;
	public Material matGround2;
    public Material matGround3;
    public Material matGround4;
	[HideInInspector]
	public Color col1;
	private Color col2;
	private bool changeColor;
	private float tGround;

	//Skybox
	public Material[] skys;
	
	private bool changeSkybox;
    private float tSkybox;

    private Material skybox1;
    private Material skybox2;
	public Material lerpSkybox;
    private Color lerpSkyCol1;
    private Color lerpSkyCol2;

	//Scraf
    public Material scrafMat1;
    public Material scrafMat2;    
    public Color[] randomScrafCol;
    private Color scrafCol1;
    private Color scrafCol2;
	private Color lerpScrafCol;
    private float tScraf;
    private bool changeScrafColor;

	//Scraf Lock
	public const string CUR_SCRAF_INDEX = "current_scraf_index";
	public const string SCRAF_INDEX = "scraf_index";
	private string scrafIndex = SCRAF_INDEX;
	private int indexScrafCol;
	private int selectedIndexScrafCol;

	//Audio
	public AudioClip TapScrafSound;
	private AudioSource audioSource;

	public Color GetColor()
    {
        // Colours run in groups of five calls. The first is a random pick, which also starts a
        // skybox fade. The next four each add 0.15 per channel, so the fifth block is the pick
        // plus 0.6 before the counter wraps to 0.
        if (numOfChangeColor == 0)
        {
			curNewBlockCol = RandomCol[UnityEngine.Random.Range(0, instance.RandomCol.Length)];

            numOfChangeColor++;
			ChangeSkybox();
        }
        else
        {
            curNewBlockCol += new Color(0.15f, 0.15f, 0.15f);
            numOfChangeColor ++;
            if(numOfChangeColor == 5)
            {
                numOfChangeColor = 0;
            }
        }
        return curNewBlockCol;
    }

	public void ChangeColorGround()
	{
		changeColor = true;
	}

	//Change Ground Color
	private void ChangeGroundColor()
	{
		if(matGround1 != null)
		{
			matGround1.color = lerpCol;
		}
        if (matGround2 != null)
        {
            matGround2.color = lerpCol;
        }
        if(matGround3 != null)
		{
			matGround3.color = lerpCol;
		}
        if (matGround4 != null)
        {
            matGround4.color = lerpCol;
        }
	}

	private Color lerpCol = Color.white;

	//Random col2
	private void RandomColorCol2()
	{
		// Redraws by recursion until col2 differs from col1, so each ground fade visibly changes
		// colour. It needs RandomCol to hold at least two distinct colours to finish.
		int index = UnityEngine.Random.Range(0, RandomCol.Length);
		col2 = RandomCol[index];

		if(col2 == col1)
		{
			RandomColorCol2();
        }
    }
	
	//Skybox
	public void ChangeSkybox ()
	{
		changeSkybox = true;
	}

    void RandomSkybox2()
    {
        int index = UnityEngine.Random.Range(0, skys.Length);
        skybox2 = skys[index];

        if(skybox2 == skybox1)
        {
            RandomSkybox2();
        }
    }

	//Scraf
	private void ChangeScrafColor()
	{
		scrafMat1.color = lerpScrafCol;
		scrafMat2.SetColor("_Diffusecolor", lerpScrafCol);
	}

	private void RandomScrafColorCol2()
    {
        int index = UnityEngine.Random.Range(0, randomScrafCol.Length);
        scrafCol2 = randomScrafCol[index];

        if(scrafCol2 == scrafCol1)
        {
            RandomScrafColorCol2();
        }
    }

	//Scraf Lock
	void checkScrafIndexLock(){
		// A missing key reads 0 and counts as locked. A locked colour still previews, but the
		// saved choice falls back to index 0.
		scrafIndex = SCRAF_INDEX + indexScrafCol.ToString();
		
		if(PlayerPrefs.GetInt(scrafIndex) == 0)
		{
			//Lock
			ScrafLockManager.instance.ShowButton();
			selectedIndexScrafCol = 0;
			PlayerPrefs.SetInt(CUR_SCRAF_INDEX, selectedIndexScrafCol);
		}
		else
		{
			//Unlock
			ScrafLockManager.instance.HideButton();
			selectedIndexScrafCol = indexScrafCol;
			PlayerPrefs.SetInt(CUR_SCRAF_INDEX, selectedIndexScrafCol);
		}
	}

	public void UnlockScrafCol()
	{
		scrafIndex = SCRAF_INDEX + indexScrafCol.ToString();
		
		PlayerPrefs.SetInt(scrafIndex, 1);
		selectedIndexScrafCol = indexScrafCol;
		PlayerPrefs.SetInt(CUR_SCRAF_INDEX, selectedIndexScrafCol);
	}

	private void ChangeColorScraf()
	{
		checkScrafIndexLock();
		scrafCol1 = scrafCol2;
        scrafCol2 = randomScrafCol[indexScrafCol];
        changeScrafColor = true;
	}

	public void toogleScrafLeft()
	{
		// Wraps around: with six colours, stepping left from 0 lands on 5.
		indexScrafCol--;
		if (indexScrafCol < 0)
		{
			indexScrafCol = randomScrafCol.Length - 1;
		}
		ChangeColorScraf();
		audioSource.clip = TapScrafSound;
		audioSource.Play();
	}
	
	public void toogleScrafRight()
	{
		indexScrafCol++;
		if (indexScrafCol > randomScrafCol.Length - 1)
		{
			indexScrafCol = 0;
		}
		ChangeColorScraf();
		audioSource.clip = TapScrafSound;
		audioSource.Play();
	}


	void Awake()
	{
		instance = this;

		// The saved index is read before SetDefautColorStart, which paints the scraf in that
		// colour.
		indexScrafCol = selectedIndexScrafCol = PlayerPrefs.GetInt(CUR_SCRAF_INDEX);

        SetDefautColorStart();
		SceneManager.activeSceneChanged += SceneManager_activeSceneChanged;

		//remembe unlocked by default
		PlayerPrefs.SetInt(scrafIndex + "0", 1);
		PlayerPrefs.SetInt(scrafIndex + "1", 1);
		PlayerPrefs.SetInt(scrafIndex + "2", 1);
		PlayerPrefs.SetInt(scrafIndex + "3", 1);
	}
	
    void Start ()
	{
		// Uses the first AudioSource found in the scene for the tap sound.
		audioSource = FindObjectOfType<AudioSource>();
	}
	
    void Update()
    {
        if(changeColor == true){
			lerpCol = Color.Lerp(col1, col2, tGround);
			// Unscaled time keeps the fade near 1/3 s of real time at any speed, paused included.
			tGround += Time.unscaledDeltaTime * 3;
			ChangeGroundColor();
			if(tGround >= 1)
			{
				// At the end of a fade col2 becomes the start and a new target is drawn, so the
				// next ChangeColorGround fades on from the current colour.
				changeColor = false;
				tGround = 0;
				col1 = col2;
				RandomColorCol2();
			}
		}
		
        if(changeScrafColor == true)
        {
            lerpScrafCol = Color.Lerp(scrafCol1, scrafCol2, tScraf);
            tScraf += Time.unscaledDeltaTime * 3;
            ChangeScrafColor();
			if (tScraf >= 1)
			{
				changeScrafColor = false;
				tScraf = 0;
			}
		}

		//Don't forget to put this lerp in the last step
        if (changeSkybox == true)
		{
			// Material.Lerp blends the properties of the two skybox materials into lerpSkybox. The
			// 1.5 rate makes the fade last about two thirds of a real second.
			lerpSkybox.Lerp(skybox1, skybox2, tSkybox);

			tSkybox += Time.unscaledDeltaTime * 1.5f;

			if(tSkybox >= 1)
			{
				changeSkybox = false;
				tSkybox = 0;

				skybox1 = skybox2;
				RandomSkybox2();
			}
		}
    }

	//Start Set Color
    void SetDefautColorStart()
    {
		matGround1.color = Color.white;
		col1 = Color.white;
		RandomColorCol2();

		// Both ends equal the saved colour, so the first scraf fade starts from what is shown.
		scrafCol1 = scrafCol2 = randomScrafCol[selectedIndexScrafCol];
		scrafMat1.color = scrafCol1;
		scrafMat2.SetColor("_Diffusecolor", scrafCol1);
		print(selectedIndexScrafCol);

		lerpSkybox.SetColor("_Color1", skys[0].GetColor("_Color1"));
		lerpSkybox.SetColor("_Color2", skys[0].GetColor("_Color2"));
		skybox1 = skys[0];
		RandomSkybox2();
    }
	
	//It's useful for event system between scenes
	private void SceneManager_activeSceneChanged(Scene arg0, Scene arg1)
	{
		// Only matGround1 and the skybox colours are reset; the other ground materials keep their
		// last colour.
		matGround1.color = Color.white;

		lerpSkybox.SetColor("_Color1", skys[0].GetColor("_Color1"));
		lerpSkybox.SetColor("_Color2", skys[0].GetColor("_Color2"));
	}
}
