/*
 * Tutorial step that waits for the scene's first Chicken to fire its machine gun, then advances to
 * the Part5 step.
 */
using UnityEngine;

public class TutorialScript_HowToPlayPart2_ED209ErrorPart4 : TutorialScript
{
    private Chicken _chicken;

    private void Awake()
    {
    }

    private void Start()
    {
        foreach (var character in Scene.CharsAll) {
            if (character is Chicken) {
                _chicken = character as Chicken;
                break;
            }
        }
    }

    private void Update()
    {
        // If no Chicken was found at start, this step never advances.
        if (_chicken && _chicken.IsShootingWithMachinegun())
        {
            Next<TutorialScript_HowToPlayPart2_ED209ErrorPart5>();
        }
    }
}
