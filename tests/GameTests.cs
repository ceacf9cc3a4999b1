using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void ArrowKeysRollTheBall()
	{
		var ball = new GameObject("Ball");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		var player = ball.AddComponent<Player>();
		player.spawnPoints = new GameObject[0];
		Host.Hold("right");
		for (int i = 0; i < 20; i++)
			Host.Frame();
		Host.Hold();
		Assert.True(ball.transform.position.x > 0);
		Assert.Equal(3, player.Life);
	}
}
