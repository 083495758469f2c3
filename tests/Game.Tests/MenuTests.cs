using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchStoresTheDefaultsAndGreetsAGuest()
	{
		Assert.Equal(3, Int("FirstRun"));
		Assert.Equal(200, Int("Tcoins"));
		Assert.Equal(2, Int("controll"));
		Assert.Equal(1, Int("ArrivalLevelNum"));
		Assert.Equal("Welcome Guest", Text("HomeusernameTxt"));
	}
}
