/*
 * Drives whole matches through the Game helper and checks the results: sofa movement limits, the
 * dog's rebound and speed-up on each sofa touch, sofas wearing on floor landings until the
 * game-over screen, and how long attack clips stay up. Tests that need a landing use landAt, which
 * places the dog and then waits for the scene rebuild that a landing causes.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
	[Fact]
	public void eachPlayersKeysMoveTheirSofaWithinItsRange()
	{
		Game.startMatch(Dog.dogTypes.BASIC);
		// The dog stays where it is, so that no landing starts the round again.
		Game.dog.rigidbody.isKinematic = true;

		Game.run("hold D 0.2");
		// Only player one's key is held, so player two stays at its start.
		Assert.Equal(-3.6f, Game.find("PLAYER_ONE").transform.position.x, 3);
		Assert.Equal(5f, Game.find("PLAYER_TWO").transform.position.x);

		// The hold is long enough to reach the inner limits, so the expected positions give the
		// ranges: player one from -6 to -1.5 and player two from 1.5 to 6.
		Game.run("hold D,LeftArrow 1");
		Assert.Equal(-1.5f, Game.find("PLAYER_ONE").transform.position.x);
		Assert.Equal(1.5f, Game.find("PLAYER_TWO").transform.position.x);

		Game.run("hold A,RightArrow 2");
		Assert.Equal(-6f, Game.find("PLAYER_ONE").transform.position.x);
		Assert.Equal(6f, Game.find("PLAYER_TWO").transform.position.x);
	}

	[Fact]
	public void aSofasTouchSendsTheDogFasterToTheOtherSideWithItsAttackClip()
	{
		Game.startMatch(Dog.dogTypes.BASIC);

		Game.waitFor(() => Game.shown("PLAYER_TWO") == "SofaNormalAttack(Clone)");
		Assert.True(Game.dog.rigidbody.velocity.x < 0f);
		// 1.2 after the first touch and 1.4 after the second expect a rise of 0.2 per touch.
		Assert.Equal(1.2f, Game.dog.currentSpeed, 3);
		Assert.Equal("Dog1State2(Clone)", Game.shown("DogBall"));
		Assert.Contains("audio DogCollision", Game.output.ToString());

		Game.run("wait 0.5");
		// The normal attack clip must be back to idle within 0.5 s.
		Assert.Equal("SofaNormalIdle(Clone)", Game.shown("PLAYER_TWO"));

		Game.dropOn("PLAYER_ONE");
		Assert.True(Game.dog.rigidbody.velocity.x > 0f);
		Assert.Equal(1.4f, Game.dog.currentSpeed, 3);
	}

	/// <summary>
	/// Puts the dog still just above the floor at x, runs until the next scene is built, then its
	/// first frame.
	/// </summary>
	private static void landAt(float x)
	{
		// Split yields one more piece than there are "scene " entries, so the count only has to
		// grow, whatever the log already holds.
		int scenes = Game.output.ToString().Split("scene ").Length;
		Game.dog.transform.position = new Vector3(x, 0f, 0f);
		Game.dog.rigidbody.velocity = Vector3.zero;
		Game.waitFor(() => Game.output.ToString().Split("scene ").Length > scenes);
		Game.run("wait 0.02");
	}

	[Fact]
	public void eachFloorLandingWearsTheSofaOfItsSideUntilTheThirdEndsTheMatch()
	{
		Game.startMatch(Dog.dogTypes.BASIC);

		// x = 3 is on player two's side and wears that sofa, while x = 0 below wears neither.
		landAt(3f);
		Assert.Equal("SofaDead1Idle(Clone)", Game.shown("PLAYER_TWO"));
		Assert.Equal("SofaNormalIdle(Clone)", Game.shown("PLAYER_ONE"));

		landAt(0f);
		Assert.Equal("SofaDead1Idle(Clone)", Game.shown("PLAYER_TWO"));
		Assert.Equal("SofaNormalIdle(Clone)", Game.shown("PLAYER_ONE"));

		// The first two landings on player one's side take it to Dead2, and the third ends the
		// match with player two as winner.
		landAt(-3f);
		landAt(-3f);
		Assert.Equal("SofaDead2Idle(Clone)", Game.shown("PLAYER_ONE"));
		Assert.Equal("SofaDead1Idle(Clone)", Game.shown("PLAYER_TWO"));

		landAt(-3f);
		Assert.NotNull(Game.find("GameOver"));
		Player.DrawGUI();
		Assert.Contains("texture 0 154 1024 292 Player 2 Win", Player.drawn);
	}

	[Fact]
	public void revengeOpensTheMenu()
	{
		Game.start();
		// The GameOver scene is loaded directly, and one frame passes before the click on the
		// revenge button.
		Application.LoadLevel("GameOver");
		Game.run("wait 0.02", "click 500 500");
		Assert.NotNull(Game.find("Menu"));
	}

	[Fact]
	public void aWornSofasAttackClipPlaysToItsEnd()
	{
		Game.startMatch(Dog.dogTypes.BASIC);
		landAt(3f);

		Game.waitFor(() => Game.shown("PLAYER_TWO") == "SofaDead1Attack(Clone)");
		// The worn attack clip is still up after 0.3 s but idle by 0.5 s.
		Game.run("wait 0.3");
		Assert.Equal("SofaDead1Attack(Clone)", Game.shown("PLAYER_TWO"));
		Game.run("wait 0.2");
		Assert.Equal("SofaDead1Idle(Clone)", Game.shown("PLAYER_TWO"));
	}
}
