/*
 * Turns per-frame device polling into inputEvent calls. getInputInstance attaches a
 * platform-specific subclass to the player's GameObject and records which player it serves; on
 * platforms not listed it returns null. Update calls verifyInput each frame, and subclasses call
 * inputEventDispatcher to raise the event.
 */
using UnityEngine;

public delegate void inputDelegate(InputManager.inputTypes inputType);

public class InputManager : MonoBehaviour {

    public enum inputTypes
    {
        INPUT_LEFT = 0,
        INPUT_RIGHT = 1,
        INPUT_POWER_BUTTON = 2
    }

    public event inputDelegate inputEvent;
    protected Sofa.PlayerId _playerId;

    /*
     * Retorno instancia com execucao de script
     * para a plataforma em execucao.
     */
    public static InputManager getInputInstance(Sofa player, Sofa.PlayerId playerId)  
    {
        InputManager inputManager = null;

        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.OSXWebPlayer:
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.WindowsWebPlayer:
                inputManager = player.gameObject.AddComponent<InputKeyBoard>();
                inputManager.init(playerId);
                break;

        }
        return inputManager;  
    }

    void Update()
    {
        // The base verifyInput does nothing, so only subclasses produce input.
        verifyInput();
    }

    protected void init(Sofa.PlayerId playerId)
    {
        _playerId = playerId ;
    }

    protected virtual void verifyInput()
    {
    }

    /// <summary>
    /// Raising a C# event with no subscribers throws NullReferenceException, so inputEvent needs a
    /// subscriber before the first key press.
    /// </summary>
    protected void inputEventDispatcher(inputTypes inputType)
    {
        inputEvent(inputType);
    }
}
