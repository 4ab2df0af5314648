/*
 * Checks each dog's power key: the Galgo pauses and then dives, the Hound falls straight without
 * gravity until the next touch, and a key works only for the sofa that touched the dog last. A
 * basic dog ignores the key, and the Pincher starts faster and gains more speed per touch. Each
 * test first drops the dog on a sofa so that a last toucher exists.
 */
using UnityEngine;
using Xunit;

public class PowerTests
{
	[Theory]
	[InlineData("PLAYER_TWO", "Keypad0", -1f)]
	[InlineData("PLAYER_ONE", "Space", 1f)]
	public void theGalgoDivesTowardTheOpponentOfThePlayerWhoFiredIt(string sofaName, string powerKey, float direction)
	{
		Game.startMatch(Dog.dogTypes.GALGO);
		Game.dropOn(sofaName);
		Game.run("wait 0.3");

		// Keypad0 belongs to player two and Space to player one, and the dive must head toward the
		// other side: -1 is left and 1 is right.
		Game.run("hold " + powerKey + " 0.02");
		Vector3 stopped = Game.dog.transform.position;
		Game.run("wait 0.1");
		// The dog must hang still for at least 0.1 s after the key.
		Assert.Equal(stopped, Game.dog.transform.position);

		Game.run("wait 0.12");
		Assert.Equal("Dog3Power(Clone)", Game.shown("DogBall"));
		Vector3 diving = Game.dog.transform.position;
		Game.run("wait 0.02");
		Vector3 step = Game.dog.transform.position - diving;
		// Each frame the dive moves 15 units per second, and its horizontal part must be at least
		// half the step, so the dive is no steeper than 60 degrees from horizontal, while y falls.
		Assert.Equal(15f * Time.deltaTime, step.magnitude, 3);
		Assert.True(step.x * direction >= 15f * Time.deltaTime * 0.5f - 0.001f);
		Assert.True(step.y < 0f);
	}

	[Fact]
	public void theHoundFallsStraightAndTheNextTouchGivesGravityBack()
	{
		Game.startMatch(Dog.dogTypes.HOUND);
		Game.dropOn("PLAYER_TWO");
		Game.run("wait 0.3");

		Game.run("hold Keypad0 0.02", "wait 0.12");
		Assert.Equal("Dog2Power(Clone)", Game.shown("DogBall"));
		Vector3 falling = Game.dog.transform.position;
		Game.run("wait 0.02");
		// The fall is straight down at 8 units per second, with x unchanged.
		Assert.Equal(new Vector3(falling.x, falling.y - 8f * Time.deltaTime, 0f), Game.dog.transform.position);
		Assert.False(Game.dog.rigidbody.useGravity);

		// The sofa is moved under the falling dog to force the next touch, which must turn gravity
		// back on and send the dog left.
		Game.find("PLAYER_TWO").transform.position = new Vector3(falling.x, 0f, 0f);
		Game.waitFor(() => Game.shown("PLAYER_TWO") == "SofaNormalAttack(Clone)");
		Assert.True(Game.dog.rigidbody.useGravity);
		Game.run("wait 0.1");
		Assert.True(Game.dog.transform.position.x < falling.x);
	}

	[Fact]
	public void onlyTheSofaThatTouchedTheDogLastFiresItsPower()
	{
		Game.startMatch(Dog.dogTypes.GALGO);
		Game.dropOn("PLAYER_TWO");

		// The dog last touched player two's sofa, so player one's key must neither freeze the dog
		// nor show the power clip.
		Game.run("hold Space 0.1");
		Assert.False(Game.dog.rigidbody.isKinematic);
		Assert.NotEqual("Dog3Power(Clone)", Game.shown("DogBall"));
	}

	[Fact]
	public void aBasicDogIgnoresThePowerKey()
	{
		Game.startMatch(Dog.dogTypes.BASIC);
		Game.dropOn("PLAYER_TWO");

		Vector3 velocity = Game.dog.rigidbody.velocity;
		Game.run("hold Keypad0 0.02");
		// Over one frame the velocity may change only by gravity, which shows the key had no
		// effect.
		Assert.Equal(velocity + Physics.gravity * Time.deltaTime, Game.dog.rigidbody.velocity);
	}

	[Fact]
	public void aPincherStartsAtThreeAndGainsAHalfEachTouch()
	{
		Game.startMatch(Dog.dogTypes.PINCHER);
		Assert.Equal(3f, Game.dog.currentSpeed);
		Game.dropOn("PLAYER_TWO");
		// One touch adds 0.5, against 0.2 for the basic dog.
		Assert.Equal(3.5f, Game.dog.currentSpeed);
	}
}
