/*
 * Tests of play on the playground. Each test reaches a point where a block sits under a hole, then
 * checks hits, misses, pause, game over and restart through PlaygroundController and GameManager
 * state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Counts blocks whose objects are active, which the tests treat as the blocks on the field.
	/// </summary>
	static int ActiveBlocks()
	{
		return PlaygroundController.Instance.Blocks.Count(b => b.gameObject.activeSelf);
	}

	[Fact]
	public void AHitAMisclickAndAPassThatEndsTheGame()
	{
		Game.Start();
		HoleScr lit = Game.PlayUntilLit();
		int blocks = ActiveBlocks();
		Game.Run("tap " + lit.name);
		Assert.Contains("play good on " + lit.name, Game.Output.ToString());
		// A good tap removes exactly one active block, so 3 active blocks become 2.
		Assert.Equal(blocks - 1, ActiveBlocks());
		// Only the green channel is compared, matching the light line's tint to the hole's
		// GoodColor.
		Assert.Equal(lit.GoodColor.g, lit.ChildLightLine.GetComponent<SpriteRenderer>().color.g);

		// Any hole with no block under it, so tapping it counts as a miss, and a miss alone must
		// not end the game.
		HoleScr other = PlaygroundController.Instance.Holes.First(h => !h.HasUnder);
		Game.Run("tap " + other.name);
		Assert.Contains("play miss on " + other.name, Game.Output.ToString());
		Assert.False(PlaygroundController.Instance.gameover);

		Game.PlayUntilOver();
		Assert.Contains("play passed", Game.Output.ToString());
		Assert.NotNull(GameObject.Find("GameOver"));
		Assert.Null(PlaygroundController.Instance.CheckTheLine(0));
	}

	[Fact]
	public void PauseFreezesTheBlocksUntilPauseIsPressedAgain()
	{
		Game.Start();
		HoleScr lit = Game.PlayUntilLit();
		Game.Run("tap Pause");
		// The first active block's height is recorded. It must not move during one second of pause
		// and must rise within 0.1 seconds of unpausing.
		Transform block = PlaygroundController.Instance.Blocks.First(b => b.Active).transform;
		float y = block.position.y;
		Game.Run("wait 1");
		Assert.Equal(y, block.position.y);
		Assert.Null(PlaygroundController.Instance.CheckTheLine(lit.line));
		Assert.NotNull(GameObject.Find("PausePanel"));

		Game.Run("tap Pause", "wait 0.1");
		Assert.True(block.position.y > y);
		Assert.Null(GameObject.Find("PausePanel"));
	}

	[Fact]
	public void RestartAfterAGameOverStartsClean()
	{
		Game.Start();
		Game.PlayUntilLit();
		Game.PlayUntilOver();
		Game.Run("tap OverRestart", "wait 1.1");
		Assert.False(PlaygroundController.Instance.gameover);
		Assert.Null(GameObject.Find("GameOver"));
		// Single throws unless exactly one block is active, and that block must be a tutorial
		// block starting below y -4.
		BlockScr block = PlaygroundController.Instance.Blocks.Single(b => b.gameObject.activeSelf);
		Assert.True(block.Tutorial);
		Assert.True(block.transform.position.y < -4);
	}

	[Fact]
	public void RestartFromThePausePanelUnpauses()
	{
		Game.Start();
		Game.PlayUntilLit();
		Game.Run("tap Pause", "tap PauseRestart", "wait 1.1");
		Assert.False(GameManager.Instance.gPaused);
		Assert.False(GameManager.Instance.gLoading);
		Assert.Equal(1, ActiveBlocks());
	}
}
