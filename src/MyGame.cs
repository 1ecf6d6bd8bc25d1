/*
 * Extends Game with a staged level. myButton starts stage one: it sets the "letter" bool on the
 * boy's Animator, shows letter_btn, fades out several named objects and destroys "podlojka".
 * letter_btn scales vopros up. Update then advances the progress slider toward each active stage's
 * cap and loads the "kiss" scene once it reads 1.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MyGame : Game
{

	[Header("MyGame")]
	public GameObject vopros;
	public Button myButton;
	public Button letter_btn;
	public Slider progress;
	public bool stageOneActive, stageTwoActive, stageThreeActive;
	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Start()
	{
		base.Start();
		myButton.onClick.AddListener(delegate
		{
			stageOneActive = true;
			GameObject.Find("boy").GetComponent<Animator>().SetBool("letter", true);
			letter_btn.gameObject.SetActive(true);
			// GameObject.Find looks up these objects by name, so renaming them in the scene breaks
			// the lookup.
			LeanTween.alpha(GameObject.Find("podlojka").GetComponent<RectTransform>(), 0f, 0.2f).onComplete =
				() => { Destroy(GameObject.Find("podlojka")); };
			LeanTween.alpha(GameObject.Find("b_hair").GetComponent<RectTransform>(), 0f, 0.2f);
			LeanTween.alpha(GameObject.Find("b_shoes").GetComponent<RectTransform>(), 0f, 0.2f);
			LeanTween.alpha(GameObject.Find("b_skirt").GetComponent<RectTransform>(), 0f, 0.2f);
			LeanTween.alpha(GameObject.Find("b_shirt").GetComponent<RectTransform>(), 0f, 0.2f);
			myButton.gameObject.SetActive(false);
		});

		letter_btn.onClick.AddListener(delegate
		{
			LeanTween.scale(vopros, new Vector2(1f, 1f), 1f).setEase(LeanTweenType.easeOutElastic);
		});
	}


	protected override void Update()
	{
		base.Update();
		// Each active stage adds 0.01 per frame while the value is at or below its cap. With only
		// stage one active, growth stops once the value passes 0.5.
		if (stageOneActive && progress.value <= 0.5f)
		{
			progress.value += 0.01f;
		}
		if (stageTwoActive && progress.value <= 0.75f)
		{
			progress.value += 0.01f;

		}
		if (stageThreeActive && progress.value <= 1f)
		{
			progress.value += 0.01f;

		}
		// Checked every frame, so LoadSceneS is called on each frame the value stays at 1.
		if (progress.value == 1)
			LoadSceneS("kiss", true);
	}


	protected override void OnDestroy()
	{
		base.OnDestroy();
	}



	protected override void LoadFinishData(bool success)
	{
		base.LoadFinishData(success);
	}
}
