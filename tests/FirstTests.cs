using Xunit;

public class FirstTests {
	[Fact]
	public void VersionLabelFadesOut() {
		Play.Start("1", "wait 0.1");
		Assert.Contains("'ROIDS V 1.1", Play.Screen());
		Play.Script<versionAndRoidsGUI>("versionAndRoidsGUI").fadeOut();
		Play.Run("wait 0.5");
		Assert.Contains("alpha=-", Play.Screen());
	}
}
