using Xunit;

public class BootTests
{
	[Fact]
	public void FirstFramesRunTheBootThroughPhaseFour()
	{
		using var play = new Play();
		string screen = play.Run("frames 4");
		Assert.Contains("Canvas/DevelopmentText1: Phase 0 - 4 NowCheck OK", screen);
		Assert.Equal("倉庫", play.Text("Canvas/SophieShop/StorageButton/textButton"));
		Assert.Empty(play.Host.Errors);
	}
}
