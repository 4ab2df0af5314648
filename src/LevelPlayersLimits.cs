/*
 * Gives each player a horizontal band for movement and scoring: player one -6 to -1.5, player two
 * 1.5 to 6.
 */
using UnityEngine;

public class LevelPlayersLimits
{
	private float _leftLimit;
	public float leftLimit { get { return _leftLimit; } }

	private float _rightLimit;
	public float rightLimit { get { return _rightLimit; } }

	public LevelPlayersLimits(Sofa.PlayerId playerId)
	{
		if(playerId == Sofa.PlayerId.PLAYER_ONE)
		{
			_leftLimit = -6f;
			_rightLimit = -1.5f;
		}
		else
		{
			_leftLimit = 1.5f;
			_rightLimit = 6f;
		}
	}
}
