/*
 * Runs level 2, a set of mesh-baking demo scenes, and checks the GUI lines drawn, a swinging mover
 * and the bake button.
 */
using UnityEngine;
using Xunit;

public class MeshBakerTests {

	[Fact]
	public void DescriptionsDrawTheirLabels () {
		Play.Start (2);
		Assert.Contains (Host.GuiLines, line => line.StartsWith ("This scene creates a combined material"));
		Assert.Contains (Host.GuiLines, line => line.StartsWith ("This scene is set up to create a combined material"));
		Assert.Contains (Host.GuiLines, line => line.StartsWith ("Mesh Renderer objects have been baked into a skinned mesh"));
	}

	[Fact]
	public void MoverSwingsAlongItsAxisOnly () {
		Play.Start (2);
		Transform mover = Play.Find ("Mover").transform;
		Play.Do ("wait 1");
		// y follows 5·sin(Time.time) to three decimals while x and z stay at 5; about 4.5 s in,
		// sin(4.5) ≈ -0.98, so y is below zero.
		Assert.Equal (5 * Mathf.Sin (Time.time), mover.position.y, 3);
		Assert.Equal (5, mover.position.x);
		Assert.Equal (5, mover.position.z);
		Play.Do ("wait 3.5");
		Assert.True (mover.position.y < 0);
	}

	[Fact]
	public void BakeButtonBakesTheTargetAndShowsTheTime () {
		Play.Start (2);
		Assert.Contains ("Time to bake textures: 0", Host.GuiLines);
		// The button is clicked by its label; a second click bakes again, taking the count to 2.
		Play.Do ("click Combine textures & build combined mesh");
		Assert.Equal (1, Play.Printed ("[mesh baker] atlas baked for 3 objects into Diffuse"));
		Assert.Equal (1, Play.Printed ("[mesh baker] combined mesh holds 3 objects"));
		Assert.False (Play.Get<MeshRenderer> ("Block1").enabled);
		Play.Do ("wait 0.1");
		Assert.DoesNotContain ("Time to bake textures: 0", Host.GuiLines);

		Play.Do ("click Combine textures & build combined mesh");
		Assert.Equal (2, Play.Printed ("[mesh baker] combined mesh holds 3 objects"));
	}
}
