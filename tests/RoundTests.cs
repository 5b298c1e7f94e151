/*
 * Checks the Round level: the player settles on the square planet. After one frame of up it keeps
 * turning clockwise with its rotation pointing away from the centre, and it rises past 3 before
 * landing again.
 */
using System;
using UnityEngine;
using Xunit;

public class RoundTests {
	// Between the runner's box and the planet's.
	private static float Height(Vector2 position) {
		// This gives 0 at (0, 5.5): the planet's half-size of 5 plus the player's half-size of
		// 0.5.
		return Math.Max(Math.Abs(position.x), Math.Abs(position.y)) - 5.5f;
	}

	[Fact]
	public void RunnerGoesRoundThePlanetStandingOnItAndJumpsFromIt() {
		Host.Load("Round");
		Rigidbody2D body = Host.Get<Rigidbody2D>("Player");
		Host.Frames(500);
		Assert.Equal(0f, Height(body.position), 2);
		Input.keys.Add("up");
		Host.Frames(1);
		Input.keys.Clear();
		double angle = Math.Atan2(body.position.y, body.position.x), highest = 0;
		bool landed = false;
		for (int i = 0; i < 40; i++) {
			Host.Frames(20);
			// IEEERemainder wraps the step into [-π, π], so crossing atan2's seam at ±π counts as
			// a small step.
			double turned = Math.IEEERemainder(Math.Atan2(body.position.y, body.position.x) - angle, 2 * Math.PI);
			angle += turned;
			Assert.InRange(turned, -1.5, -0.01);
			Assert.InRange(Height(body.position), -0.01f, 5f);
			Assert.Equal(0, Math.IEEERemainder(body.rotation - Math.Atan2(-body.position.x, body.position.y) * 180 / Math.PI, 360), 2);
			highest = Math.Max(highest, Height(body.position));
			landed |= highest > 3 && Height(body.position) < 0.01f;
		}
		Assert.True(landed);
	}
}
