/*
 * Checks the connectivity probe in Loads with a loopback address that answers and an address that
 * never does.
 */
using UnityEngine;
using Xunit;

public class LoadsTests
{
	static void StartLoads(string address)
	{
		Play.Fresh(1);
		// Both flags and both ping addresses are reset before the component is added, so state
		// left by Play.Fresh cannot make the probe look finished.
		Loads.WasSet = false;
		GameMemory.IsConnectedTime = false;
		Loads.AlterPing = address;
		Loads.AlterPingMain = address;
		new GameObject("Loads").AddComponent<Loads>();
	}

	[Fact]
	public void ALoopbackReplySetsHasInternetAndAsksGameMemoryForTheTime()
	{
		StartLoads("127.0.0.1");
		Engine.Run(0.1f);
		Assert.True(Loads.HasInternet);
		Assert.True(GameMemory.IsConnectedTime);
		Assert.InRange(GameMemory.CurrentDailyDay, 0, 399);
	}

	[Fact]
	public void AnAddressThatNeverAnswersLeavesNoInternetAndRetries()
	{
		StartLoads("192.0.2.1");
		Engine.Run(8f);
		Assert.False(Loads.HasInternet);
		Assert.False(GameMemory.IsConnectedTime);
		// Only AlterPing is changed, and within 3 s the retry succeeds.
		Loads.AlterPing = "127.0.0.1";
		Engine.Run(3f);
		Assert.True(Loads.HasInternet);
		Assert.True(GameMemory.IsConnectedTime);
	}
}
