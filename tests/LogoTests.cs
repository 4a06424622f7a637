/*
 * Loads the logo scene, checks that its first frame draws Logo2 over the whole 1280 by 720 screen,
 * and expects StartUp within two seconds with the self-test text printed.
 */
using UnityEngine;
using Xunit;

public class LogoTests
{
	[Fact]
	public void LogoShowsItsSelfTestThenAsksForStartUp()
	{
		using (Play lPlay = new Play()) {
			Player.LoadScene("LogoScr");
			Player.Step();
			Assert.Contains("texture Logo2 0,0,1280,720", Player.LastFrame);
			Assert.True(lPlay.RunUntilScene("StartUp", 2));
			Assert.Contains("測試文字", lPlay.Output);
		}
	}
}
