/*
 * Finishes the level with success when the progress slider reaches 1. If prep's "angry" bool is
 * set while isKissing, prep's Animator is disabled, fallbackSprite is shown, and ad() reports a
 * failure after 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class kiss : Game
{
	public bool isKissing;
	public Slider progress;
	public Animator prep;
	public Sprite fallbackSprite;
	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Start()
	{
		base.Start();
	}

	protected override void Update()
	{
		base.Update();
		if (progress.value == 1)
		{
			Game.instance.InvokeFinish(0f, true);
			// Pulling the value back below 1 keeps this branch from firing on every following
			// frame.
			progress.value = 0.98f;
		}
		if (isKissing && prep.GetBool("angry"))
		{
			prep.enabled = false;
			prep.GetComponent<Image>().sprite = fallbackSprite;
			Invoke("ad", 0.3f);
		}

	}

	void ad()
	{
		Game.instance.InvokeFinish(0f, false);
		isKissing = false;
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
