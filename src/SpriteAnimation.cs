/*
 * Steps a SpriteRenderer through a sprite list at framesPerSecond, looping or holding on the last
 * frame. Play and Stop switch playback, and passing 1 also sets or clears a common flag that makes
 * ResetAnimationList restart rather than stop. SetOneshotSpriteList swaps in another set, saving
 * the old one, and restores it when the one-shot wraps or playback stops. Start copies sprites
 * into mSpriteList, so changing sprites directly needs RebuildSpriteList.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour
{
    [HideInInspector][SerializeField] protected int mFPS = 30;
    [HideInInspector][SerializeField] protected string mPrefix = "";
    [HideInInspector][SerializeField] protected bool mLoop = true;
    [HideInInspector][SerializeField] protected bool mSnap = true;

    protected SpriteRenderer mSprite;
    protected float mDelta = 0f;
    protected int mIndex = 0;
    protected bool mActive = true;
    protected List<Sprite> mSpriteList = new List<Sprite>();

    public Sprite[] sprites;
    public int framesPerSecond = 30;
    public bool loop = true;
    /// <summary>
    /// Set once in Start from the list size and not updated when the list changes.
    /// </summary>
    private int frames = 0;

    private bool mIsPlaying;

    private Sprite[] oldSpriteList;
    private bool oneshotAnimation;
    private bool commonAnimation;

    void Start(){ RebuildSpriteList(); frames = mSpriteList.Count; }
    void Update(){ PerformAction(); }

	public void RebuildSpriteList()
    {
        if (mSprite == null) 
            mSprite = GetComponent<SpriteRenderer>();

        mSpriteList.Clear();

        // Without a SpriteRenderer the list stays empty and PerformAction never changes a frame.
        if (mSprite != null && sprites.Length > 0)
        {

            foreach (var sprite in sprites)
            {
                mSpriteList.Add(sprite);
            }
        }
    }

    public void Reset()
    {
        mIndex = 0;

        if (mSprite != null && mSpriteList.Count > 0)
        {
            mSprite.sprite = mSpriteList[mIndex];
        }
    }

    public void Play(int common=0)
    {
        if (common == 1)
        {
            commonAnimation = true;
        }

        Reset();
        // Play also activates the GameObject, so it works on a disabled object.
        gameObject.SetActive(true);
        if (mIsPlaying == false)
        {
            mIsPlaying = true;
        }
    }

    public void Stop(int common=0)
    {
        if (common == 1)
        {
            commonAnimation = false;
        }

        if (mIsPlaying == true)
        {
            mIsPlaying = false;

            Reset();
        }
    }

    public void PerformAction()
    {
        if (mIsPlaying)
        {
            // A single-sprite list never advances.
            if (mSpriteList.Count > 1 && framesPerSecond > 0f)
            {
                mDelta += RealTime.deltaTime;
                // At 30 fps the rate is about 0.033 seconds; at most one frame advances per
                // Update.
                float rate = 1f / framesPerSecond;

                if (rate < mDelta)
                {
                    // Keeping the remainder carries time over: 0.05 elapsed at rate 0.033 leaves
                    // 0.017 toward the next frame.
                    mDelta = (rate > 0f) ? mDelta - rate : 0f;

                    if (++mIndex >= mSpriteList.Count)
                    {
                        if (loop)
                        {
                            // A one-shot ends at its wrap even when loop is on; the saved set is
                            // restored and frame 0 shown.
                            if (oneshotAnimation)
                            {
                                ResetAnimationList();
                            }
                            Reset();
                        }
                        else
                        {
                            // With loop off the last frame holds, IsAnimationEnd reports true, and
                            // a one-shot is only restored after Stop.
                            mIndex = mSpriteList.Count - 1;
                        }
                    }

                    mSprite.sprite = mSpriteList[mIndex];
                }
            }
        }

        if (!mIsPlaying)
        {
            // A one-shot stopped from outside gets its saved set restored on the next Update.
            if (oneshotAnimation)
            {
                ResetAnimationList();
            }
        }
    }

    // For external usage
    public void SetSpriteList(Sprite[] newSpriteList)
    {
        sprites = newSpriteList;
        RebuildSpriteList();

        // The new list needs at least one sprite and a renderer, or this index throws.
        mSprite.sprite = mSpriteList[0];
    }

    public void SetOneshotSpriteList(Sprite[] newSpriteList)
    {
        // Further one-shot requests are ignored while one runs, so only the first saved set is
        // kept.
        if (!oneshotAnimation)
        {
            oneshotAnimation = true;
            oldSpriteList = sprites;
            SetSpriteList(newSpriteList);
            Play();
        }
    }

    void ResetAnimationList()
    {
        // Reset animation and stop it if needed
        if (!commonAnimation)
        {
            // Stop with no argument leaves commonAnimation unchanged.
            Stop();
        }
        else
        {
            Reset();
        }

        oneshotAnimation = false;
        SetSpriteList(oldSpriteList);
        oldSpriteList = null;
    }

    public bool IsAnimationEnd()
    {
        // A one-sprite list always counts as ended, since index 0 is also the last frame.
        if (mIndex == mSpriteList.Count - 1)
            return true;
        else
            return false;
    }
}
