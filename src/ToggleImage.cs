/*
 * Two-state button that shows trueSpriteName or falseSpriteName as the UIButton's normal sprite
 * and flips state on each click.
 */
using UnityEngine;

public class ToggleImage : MonoBehaviour
{
    public string trueSpriteName;
    public string falseSpriteName;
    public UIButton button;

    public bool startingState = true;
    public bool State { get; private set; }

    void Start()
    {
        State = startingState;
        // A silent listener, as Menu leaves it when muted, forces the off image whatever
        // startingState says.
        if (AudioListener.volume == 0)
        {
            State = false;
        }

        if (State == true)
        {
            button.normalSprite = trueSpriteName;
        }
        else
        {
            button.normalSprite = falseSpriteName;
        }
    }

    public void OnClick()
    {
        State = !State;
        if (State == true)
        {
            button.normalSprite = trueSpriteName;
        }
        else
        {
            button.normalSprite = falseSpriteName;
        }
    }
}
