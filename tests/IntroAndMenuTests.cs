/*
 * Checks the opening flow: the intro movie plays its audio and gives way to the menu, a skip click
 * reaches the menu sooner, each dog choice starts a match, and clicks that hit no button leave the
 * menu open.
 */
using UnityEngine;
using Xunit;

public class IntroAndMenuTests
{
	[Fact]
	public void theMovieEndOrTheSkipButtonOpensTheMenu()
	{
		Game.start();
		Assert.Contains("audio IntroMovie", Game.output.ToString());
		// The intro must still be up at 2.9 s and the menu up by 3.1 s, which pins the movie's end
		// between the two waits.
		Game.run("wait 2.9");
		Assert.NotNull(Game.find("Intro"));
		Game.run("wait 0.2");
		Assert.NotNull(Game.find("Menu"));

		Game.start();
		Game.run("click 800 680");
		Assert.NotNull(Game.find("Menu"));
	}

	[Theory]
	[InlineData(Dog.dogTypes.BASIC, typeof(BasicDog))]
	[InlineData(Dog.dogTypes.GALGO, typeof(Galgo))]
	[InlineData(Dog.dogTypes.HOUND, typeof(Hound))]
	[InlineData(Dog.dogTypes.PINCHER, typeof(Pincher))]
	public void aDogButtonStartsAMatchWithThatDogAndUnwornSofas(Dog.dogTypes dogType, System.Type dogClass)
	{
		// Both state indexes are set to non-zero values first, so the idle-sofa assertions show
		// that starting a match resets them.
		GameController.getInstance().playerOneStateIdIndex = 2;
		GameController.getInstance().playerTwoStateIdIndex = 1;

		Game.startMatch(dogType);

		Assert.IsType(dogClass, Game.dog);
		Assert.Equal("SofaNormalIdle(Clone)", Game.shown("PLAYER_ONE"));
		Assert.Equal("SofaNormalIdle(Clone)", Game.shown("PLAYER_TWO"));
	}

	[Fact]
	public void aClickOutsideTheButtonsLeavesTheMenu()
	{
		Game.start();
		// The first click skips the intro, so the next two land on the menu.
		Game.run("click 800 680", "click 10 10", "click 512 600");
		Assert.NotNull(Game.find("Menu"));
	}
}
