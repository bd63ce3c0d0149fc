using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class InputTests : GameTest
{
	[Fact]
	public void PadButtonDrivesPlayerActionWithEdges()
	{
		Scene.Pad(PlayerIndex.One, "A");
		Engine.Frame(Dt);
		Assert.True(InputSystem.GetButtonDown("Player 1 Attack 1"));
		Assert.True(InputSystem.GetButton("Player 1 Attack 1"));
		Engine.Frame(Dt);
		Assert.False(InputSystem.GetButtonDown("Player 1 Attack 1"));
		Assert.True(InputSystem.GetButton("Player 1 Attack 1"));
		Scene.Pad(PlayerIndex.One);
		Engine.Frame(Dt);
		Assert.True(InputSystem.GetButtonUp("Player 1 Attack 1"));
		Assert.False(InputSystem.GetButton("Player 1 Attack 1"));
	}
}
