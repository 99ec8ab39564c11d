/*
 * Fades an NGUI UI2DSprite's alpha from its starting value down to zero and back, each full sweep
 * taking blinkDuration seconds when the start alpha is 1. A static blinker starts on its own after
 * startDelay and stops once blinkDuration more seconds have passed. Others wait for StartBlink and
 * StopBlink calls. Stopping restores the start alpha and can also switch the sprite off.
 */
using UnityEngine;

public class SpriteBlinker : MonoBehaviour 
{
    public UI2DSprite effectSprite;
    public bool isStatic;
    public float startDelay = 1f;
    public float blinkDuration = 3f;
    public bool loop;
    public SpriteBlinkerEndAction endAction;
    bool isStarted;
    bool endPlay;

    float blinkTimer;
    float startAlpha;
    bool isForwardPlay = true;

	void Start () 
    {
        effectSprite = GetComponent<UI2DSprite>();
        startAlpha = effectSprite.alpha;
        // The sprite stays hidden through a non-zero delay; with zero delay it shows from the
        // start.
        if (startDelay != 0)
        {
            effectSprite.enabled = false;
        }
	}
	
	void Update () 
    {
        if (isStatic)
        {
            // blinkTimer also counts the start delay, so a static blinker starts after startDelay;
            // one without loop stays stopped once it has ended.
            if (!isStarted && !endPlay)
            {
                blinkTimer += Time.deltaTime;
                if (blinkTimer >= startDelay)
                {
                    StartBlink();
                }
            }

            // With defaults 1 and 3, blinking runs from second 1 to 4, which at start alpha 1 is
            // exactly one fade down.
            if (isStarted && blinkTimer >= blinkDuration + startDelay)
            {
                StopBlink();
            }
        }

        if (isStarted)
        {
            Blink();
        }
	}

    public void StartBlink()
    {
        isStarted = true;
        endPlay = false;
        effectSprite.enabled = true;
    }

    public void StopBlink()
    {
        isStarted = false;
        // Setting the timer to startDelay rather than zero means a looping static blinker restarts
        // on the next Update without waiting again.
        blinkTimer = startDelay;
        effectSprite.alpha = startAlpha;
        isForwardPlay = true;

        if (!loop)
        {
            endPlay = true;
        }

        if (endAction == SpriteBlinkerEndAction.SpriteOff)
        {
            effectSprite.enabled = false;
        }
    }

    void Blink()
    {
        if (!endPlay)
        {
            // The timer keeps counting during blinking, continuing from the delay time it already
            // holds.
            blinkTimer += Time.deltaTime;

            if (effectSprite.alpha <= startAlpha && isForwardPlay)
            {
                // With start alpha 1, duration 3 and a 0.1 s frame, alpha goes from 1 to about
                // 0.967.
                effectSprite.alpha -= Time.deltaTime / blinkDuration;
                if (effectSprite.alpha <= 0f)
                {
                    effectSprite.alpha = 0f;
                    isForwardPlay = false;
                }
            }
            else if (effectSprite.alpha >= 0f && !isForwardPlay)
            {
                effectSprite.alpha += Time.deltaTime / blinkDuration;
                if (effectSprite.alpha >= startAlpha)
                {
                    effectSprite.alpha = startAlpha;
                    isForwardPlay = true;
                }
            }
        }
    }
}
