using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchAsksForANameThenOpensTheMainMenu()
	{
		LoadMainScene(null);
		UserProfileData profile = Live<UserProfileData>();
		Assert.NotNull(profile);
		Assert.Null(Live<MainMenuListener>());

		profile.nameLabel.text = "Bob";
		profile.okBtnClicked();
		StandIn.Run(1.1f);

		Assert.Equal("Bob", GameConstants.getPlayerName());
		Assert.Null(Live<UserProfileData>());
		Assert.Equal("Bob", Live<MainMenuListener>().playerName.text);
		Assert.Equal("Bob", HeaderMenuListener.Share.playerName.text);
	}
}
