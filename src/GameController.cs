/*
 * Holds match settings shared across scenes as a lazily created singleton that is not a
 * MonoBehaviour. These settings are the selected dog type, the winner, each player's state index
 * and a background path chosen at random. initializeVariables resets both indices to 0 and picks a
 * new background, so it should run before each match reads background.
 */
using UnityEngine;

public class GameController {

    private Dog.dogTypes _selectedDogType;
    private Sofa.PlayerId _playerWinner;
    private int _playerOneStateIdIndex;
    private int _playerTwoStateIdIndex;
    private string _background;
    /// <summary>
    /// The background getter returns one of these paths.
    /// </summary>
    private string[] _backgroundsArray = new string[]{"Prefabs/Background/Background1", 
												 "Prefabs/Background/Background2",
												 "Prefabs/Background/Background3"};

#region Singleton
	
	/// <summary>
	/// The private constructor forces all access through getInstance.
	/// </summary>
	private GameController(){}
    private static GameController _instance = null;

    public static GameController getInstance()
	{
		if(_instance == null) 
		{
            _instance = new GameController();
		}
		return _instance;
	}

#endregion

    public void initializeVariables ()
    {
        _playerOneStateIdIndex = 0;
        _playerTwoStateIdIndex = 0;
        setLevelBackground();
    }

    private void setLevelBackground ()
    {
        // Random.Range with int bounds excludes the max, so any entry of the array may be picked.
        _background = _backgroundsArray[Random.Range(0, _backgroundsArray.Length)];
    }

    /// <summary>
    /// The setter returns whatever value it was given, so a value that is never set returns the
    /// enum's default.
    /// </summary>
    public Dog.dogTypes selectedDogType
    {
			get { return _selectedDogType;}
			set { _selectedDogType = value;}
	}

    public Sofa.PlayerId playerWinner
    {
            get { return _playerWinner; }
            set { _playerWinner = value; }
    }

    public int playerOneStateIdIndex
    {
            get { return _playerOneStateIdIndex; }
            set { _playerOneStateIdIndex = value; }
    }

    public int playerTwoStateIdIndex
    {
            get { return _playerTwoStateIdIndex; }
            set { _playerTwoStateIdIndex = value; }
    }

    public string background
    {
            get { return _background; }
    }
}
