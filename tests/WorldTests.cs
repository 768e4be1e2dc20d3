using Xunit;

public class WorldTests : HostTest {

	[Fact]
	public void ConnectButtonReachesTheSignIn () {
		Assert.Contains ("Player Connected Event received", Output ("gui Connect"));
	}
}
